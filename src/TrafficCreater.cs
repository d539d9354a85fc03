/*
 * Spawns a random car prefab from the list at this object's pose, as a child of it.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrafficCreater : MonoBehaviour {

	public List<GameObject> cars = new List<GameObject>();
	// Use this for initialization
	void Start () {
		// The first spawn comes after 3 seconds and repeats every 10 seconds.
		InvokeRepeating ("regenerate", 3.0f, 10.0f);	
	}
	void regenerate() {
		// The integer range excludes its maximum, so the index runs from 0 to Count minus 1.
		int randomN = Random.RandomRange (0, cars.Count);
		Instantiate (cars [randomN], transform.position, transform.rotation, transform);
	}
}
