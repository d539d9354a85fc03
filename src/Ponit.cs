/*
 * Holds an Assigned flag that is reset to false whenever the object starts.
 */
using UnityEngine;

public class Ponit : MonoBehaviour {

	public bool Assigned;
	void Start () {
		Assigned = false;
	}
	
	void Update () {
		
	}
}
