using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] Levels;

	/// <summary>
	/// Only the chosen level (Preferences Level, counted from 1) is active in GamePlay.
	/// </summary>
	void Awake () {
		for (int i = 0; i < Levels.Length; i++) {
			Levels [i].SetActive (i == Preferences.Instance.Level - 1);
		}
	}
}
