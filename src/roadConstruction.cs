/*
 * Reveals a hidden road quad once a stage object enters its trigger, then reports the mission as
 * done two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class roadConstruction : MonoBehaviour {
	public MeshRenderer mainSingleQuad;
	public MeshRenderer thisQuad;

	public Material level3, level4, level5, level6;
	void Start () {
		// The quad stays hidden until a trigger fires.
		thisQuad = GetComponent<MeshRenderer> ();
		thisQuad.enabled = false;
		// Levels come in pairs 7 apart, such as 3 and 10 or 5 and 12, and share the same
		// materials.
		if (Preferences.Instance.Level == 3 || Preferences.Instance.Level == 10) {
			thisQuad.material = level3;
		}
		if (Preferences.Instance.Level == 5 || Preferences.Instance.Level == 12) {
			// The main quad shows the previous stage's material while this quad holds the next
			// one.
			mainSingleQuad.material = level3;
			// Reading Renderer.material gives this renderer its own instance, so the tiling tween
			// leaves the shared asset unchanged.
			mainSingleQuad.material.DOTiling (new Vector2 (10, 10), 1f);
			thisQuad.material = level4;		
		}
		if (Preferences.Instance.Level == 6 || Preferences.Instance.Level == 13) {
			mainSingleQuad.material = level4;
			mainSingleQuad.material.DOTiling (new Vector2 (2, 2), 1f);
			thisQuad.material = level5;		
		}
		if (Preferences.Instance.Level == 7 || Preferences.Instance.Level == 14) {
			mainSingleQuad.material = level5;
			mainSingleQuad.material.DOTiling (new Vector2 (10, 10), 1);
			thisQuad.material = level6;		
		}
	}
	void OnTriggerEnter(Collider other) {
		
		if (other.tag == "level3") {
			// Turning the collider off keeps later contacts from starting a second completion.
			GetComponent<BoxCollider> ().enabled = false;
			thisQuad.enabled = true;
			// Only stage three fades in: it drops to transparent in 0.1 seconds, then returns to
			// opaque over 5 seconds.
			thisQuad.material.DOFade (0, 0.1f).OnComplete (() => thisQuad.material.DOFade (1, 5));
			StartCoroutine (waitForComplete ());
		}
		if (other.tag == "level4") {
			GetComponent<BoxCollider> ().enabled = false;
			thisQuad.enabled = true;
			StartCoroutine (waitForComplete ());
		}
		if (other.tag == "level5") {
			GetComponent<BoxCollider> ().enabled = false;
			thisQuad.enabled = true;
			StartCoroutine (waitForComplete ());
		}
		if (other.tag == "level6") {
			GetComponent<BoxCollider> ().enabled = false;
			thisQuad.enabled = true;
			StartCoroutine (waitForComplete ());
		}
	}

	/// <summary>
	/// After 2 seconds, calls MissionDone on the first MissionAI found.
	/// </summary>
	IEnumerator waitForComplete() {
		yield return new WaitForSeconds (2);
		print ("Mission Done Called");
		FindObjectOfType<MissionAI>().MissionDone ();
	}
}
