/*
 * Shakes the object forever with DOTween and swaps its material between blue and green before each
 * shake.
 */
using UnityEngine;
using DG.Tweening;

public class ShakeIT : MonoBehaviour {

	float duration = 1f;
	float randomness = 2.7f;
	float strength =0.2f;
	int vibrato = 1;
	int count = 1;

	public Material green, blue;

    [HideInInspector]
	public MeshRenderer meshOfThisObject;

	// Use this for initialization
	void Start () {
		meshOfThisObject = GetComponent<MeshRenderer> ();
		movement ();

	}
	void movement() {
		if (count % 2 == 0) {
			meshOfThisObject.material = green;
		} else {
			meshOfThisObject.material = blue;
		}
		count++;		
		// Each one-second shake calls movement again on completion; count 1 gives blue, then 2
		// gives green, then 3 gives blue.
		gameObject.transform.DOShakePosition (duration, strength, vibrato, randomness, false, false).OnComplete (() => {
			movement ();
		});
	}
}
