/*
 * Calls startDialog, then loads the MainMenu scene after a three-second coroutine wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SplashScene : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		LevelSelection.startDialog();
		StartCoroutine (lateStart ());
	}
	IEnumerator lateStart() {
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("MainMenu");
	}
}
