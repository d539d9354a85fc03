using UnityEngine;

public class TrafficMover : MonoBehaviour {

	public float speed = -5;
	public float life = 45;

	void Start () {
		Destroy (gameObject, life);
	}
	
	// Update is called once per frame
	void Update () {
        // The negative default speed moves the car backward along its local forward axis.
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }
}
