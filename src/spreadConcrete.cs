/*
 * When a level4 object touches it, shows two effect objects and shrinks itself away.
 */
using UnityEngine;
using DG.Tweening;

public class spreadConcrete : MonoBehaviour {
	public GameObject p1, p2;
	void ConcreteEffect () {
		// Shrinks to zero over 1.5 seconds, then hides both effects and destroys this object.
		transform.DOScale (new Vector3 (0, 0, 0), 1.5f).OnComplete (() => {
			p1.SetActive (false);
			p2.SetActive (false);
			Destroy(gameObject);
		});
	}
	void OnTriggerEnter(Collider other) { 
		if (other.tag == "level4") {
			// Disabling the collider means the effect starts only once.
			GetComponent<CapsuleCollider> ().enabled = false;
			p1.SetActive (true);
			p2.SetActive (true);
			ConcreteEffect ();
		}
	}
}
