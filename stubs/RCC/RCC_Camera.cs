// Stand-in of Realistic Car Controller's camera (RCC_Camera): keeps the car it follows and its
// distance and height. Not the package's code: nothing is filmed.
using UnityEngine;

public class RCC_Camera : MonoBehaviour {
	public Transform _playerCar;
	public float TPSDistance;
	public float TPSHeight;

	public Transform playerCar {
		get { return _playerCar; }
		set { _playerCar = value; }
	}
}
