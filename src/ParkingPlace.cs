/*
 * Ends the level when a vehicleBody enters this trigger, after a one-second wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingPlace : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "vehicleBody") {
			// On levels 7 and 14, parking only prints a message and does not complete the level.
			if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 14) {
				print ("wait");
			} else {
				StartCoroutine (waitComplete ());
			}
		}
	}


	IEnumerator waitComplete() {
		yield return new WaitForSeconds (1);
		// Uses the first GameManager found in the scene.
		FindObjectOfType<GameManager> ().LevelComplete ();
	}
}
