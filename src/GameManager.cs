/*
 * Runs the outcome and navigation of a level: it swaps the UI panels, freezes or unfreezes time,
 * and loads scenes by name. GameOver and LevelComplete each set their own flag and also check the
 * other's, so only the first outcome in a scene shows its panel and the second is ignored. A win
 * can raise LevelUnlock, and Next moves Level forward before going through the loading scene, as
 * Replay does without changing Level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
	public GameObject pnLevelComplete;
	public GameObject pnGamePlay;
	public GameObject pnGameOver;
	public GameObject pnPause;
	public GameObject nextButton;
	public GameObject pnPleaseWait;
	public GameObject rccCanvas;
	public LevelManager levelManager;
	/// <summary>
	/// Each flag is set once per scene instance, and a later call of either outcome method returns
	/// without action.
	/// </summary>
	bool isCompleted;
	bool isOver;

	void Start(){
		// Time.timeScale and AudioListener.pause are static and survive scene loads, so they are
		// reset here after the pause panel or the muted win screen.
		Time.timeScale = 1;
		AudioListener.pause = false;
		pnPleaseWait.SetActive (false);
		if (!levelManager) {
			levelManager = FindObjectOfType<LevelManager> ();
		}
		ZalrefenSdk.Instance.LogScreen ("Level : "+ Preferences.Instance.Level);
		ZalrefenSdk.Instance.HideBanner ();
	}
	void Awake(){
	}

	public void btn_Next()
	{
		// Level stops at Levels.Length: with 10 levels, Level 9 becomes 10, but Level 10 stays 10
		// and the same level loads again.
		if(Preferences.Instance.Level < levelManager.Levels.Length)
		{
			Preferences.Instance.Level ++;
		}
		pnPleaseWait.SetActive (true);
		SceneManager.LoadScene ("LoadingScene");
	}

	public void btn_MainMenu()
	{
		// WaitForSeconds uses scaled time, so time must run again first or the coroutine would
		// never resume when called from the pause panel.
		Time.timeScale = 1;
		StartCoroutine (lateMenuGo ());


	}

	IEnumerator lateMenuGo(){
		pnPleaseWait.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		SceneManager.LoadScene ("MainMenu");

	}

	public void btn_Replay()
	{
		pnPleaseWait.SetActive (true);
		SceneManager.LoadScene ("LoadingScene");
	}
	public void btn_pause(){
		Time.timeScale = 0;
		pnGamePlay.SetActive (false);
		rccCanvas.SetActive (false);
		pnPause.SetActive (true);
		ZalrefenSdk.Instance.ShowBanner ();
		ZalrefenSdk.Instance.ShowSequence (2);
	}
	public void btn_resume(){
		Time.timeScale = 1;
		pnGamePlay.SetActive (true);
		rccCanvas.SetActive (true);
		pnPause.SetActive (false);
		ZalrefenSdk.Instance.HideBanner ();
	}

	public void btn_moreFun()
	{
		Application.OpenURL (ZalrefenSdk.Instance.MoreFunURL());

	}


	public void GameOver()
	{
		if (!isOver) {
			isOver = true;

		} else {
			return;
		}
		Debug.Log ("Game Over Fun");
		if (isCompleted) {
			return;
		}
		StartCoroutine (waitGameOver());

	}
	public void LevelComplete()
	{
		if (!isCompleted) {
			isCompleted = true;

		} else {
			return;
		}
		Debug.Log ("Level Complete Fun");

		if (isOver) {
			return;
		}
		StartCoroutine (waitlevelComplete ());
	}

	IEnumerator waitlevelComplete()
	{
		Debug.Log ("Level Complete");
		// Only a win on the highest unlocked level unlocks the next one: Level 3 with LevelUnlock
		// 3 makes it 4, while replaying level 2 leaves it at 3.
		if (Preferences.Instance.Level == Preferences.Instance.LevelUnlock 
			&&Preferences.Instance.LevelUnlock < levelManager.Levels.Length) {
			Preferences.Instance.LevelUnlock ++;
		}
		pnGamePlay.SetActive (false);
		rccCanvas.SetActive (false);
		pnLevelComplete.SetActive (true);
		// On the last level there is no next level, so the Next button is hidden.
		if (Preferences.Instance.Level >= levelManager.Levels.Length) {
			nextButton.SetActive (false);
		}

		yield return new WaitForSeconds (0.2f);
		ZalrefenSdk.Instance.ShowBanner ();
		ZalrefenSdk.Instance.ShowSequence (2);
	    ZalrefenSdk.Instance.LogEvent ("Level Complete", "Completed", "Level No. " + Preferences.Instance.Level.ToString(), 1);
		// Audio stays muted until the next scene's Start clears the pause.
		AudioListener.pause = true;

	}


	IEnumerator waitGameOver()
	{
		pnGameOver.SetActive (true);
		pnGamePlay.SetActive (false);
		rccCanvas.SetActive (false);
		yield return new WaitForSeconds (0.2f);
		ZalrefenSdk.Instance.ShowBanner ();
		ZalrefenSdk.Instance.ShowSequence (2);
		ZalrefenSdk.Instance.LogEvent ("Level Failed", "Faileded", "Level No. " + Preferences.Instance.Level, 1);

	}
}
