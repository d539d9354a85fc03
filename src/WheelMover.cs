/*
 * Spins the object about every selected axis by turnSpeed times direction degrees each frame.
 */
using UnityEngine;

public class WheelMover : MonoBehaviour {
	[Header("Select any of rotation axis")]
	public bool X;
	public bool Y;
	public bool Z;
	public float turnSpeed = 10;
	public float direction = 1;
	void Start () {
		
	}
	
	void Update () {
		if (X == true) {
			// The rotation is not scaled by frame time; 10 degrees a frame at 60 fps gives 600
			// degrees a second.
			transform.Rotate(turnSpeed*direction , 0, 0);
		}
		if (Y == true) {
			transform.Rotate(0, turnSpeed*direction , 0);
		}
		if (Z == true) {
			transform.Rotate(0, 0, turnSpeed*direction);
		}
	}
}
