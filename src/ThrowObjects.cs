/*
 * Throws a stone from the player's position every half second.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThrowObjects : MonoBehaviour {

	float throwForce;

	public Transform player;
	public GameObject stone;
	float moveSpeed ;
	float turnSpeed;
	float timeLeft;

	bool up, down;
	public float fEnd, rEnd;
	void Start () {
        throwForce = 200;

		up = false;
		down = false;
		moveSpeed = 2;
		turnSpeed = 5;
		timeLeft = 0;
	}

	public void ThrowStone() {
        
        print("Throw Force " + throwForce);
        GameObject rock = Instantiate(stone, player.position, Quaternion.identity);
		// The stone gets a fresh Rigidbody and is pushed along the player's right axis with a
		// force of 200.
		rock.AddComponent<Rigidbody>().AddForce(player.right * throwForce);
		rock.GetComponent<Rigidbody> ().mass = 50f;

		// Each stone is removed five seconds after it is spawned.
		Destroy(rock, 5f);
	}
	public void upTrue() {
		up = true; 
	}

	public void upFalse() {
		up = false; 
	}

	public void downTrue() {
		down = true;
	}
	
	public void downFalse() {
		down = false;
	}

	void Update () {
		// Frame time accumulates here. For example, frames of 0.3 and 0.3 seconds reach 0.6, which
		// triggers a throw and resets the timer to zero.
		timeLeft += Time.deltaTime;
		if(timeLeft >= 0.5f) {
			ThrowStone ();
			timeLeft = 0;
		}
	}
}
