/*
 * Calls GameOver on the first GameManager when a vehicleBody enters this trigger.
 */
using UnityEngine;

public class gameOver : MonoBehaviour {

	void OnTriggerEnter(Collider other) { 
		if (other.gameObject.tag == "vehicleBody") {
			FindObjectOfType<GameManager>().GameOver();



		}
	}

}
