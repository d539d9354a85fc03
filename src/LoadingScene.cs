/*
 * On start, calls LevelSelection.startDialog and then loads the GamePlay scene straight away.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

	// Use this for initialization
	void Start () {		
		LevelSelection.startDialog();
		SceneManager.LoadScene("GamePlay");
	}
}
