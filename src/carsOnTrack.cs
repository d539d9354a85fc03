/*
 * Runs a cutscene: it switches to myCam, hides the vehicle, its camera and canvas, and then moves
 * this object along Z.
 */
using UnityEngine;
using DG.Tweening;

public class carsOnTrack : MonoBehaviour {

	public float endValue;

	float timeLeft;
	public GameObject myCam;
	public GameObject rccCam;
	public GameObject vehicle;
	public GameObject rccCanvas;
	// Use this for initialization
	void Start () {
		timeLeft = 7;
		// Half time scale also slows the countdown and the tween, so the 7-second countdown takes
		// 14 real seconds.
		Time.timeScale = 0.5f;
		rccCam.SetActive (false);
		vehicle.SetActive (false);
		myCam.SetActive (true);
		rccCanvas.SetActive (false);
		// The level completes when this 60-second move ends or when the countdown reaches zero,
		// whichever happens first.
		transform.DOMoveZ (endValue, 60,false).OnComplete(()=> {
			FindObjectOfType<GameManager>().LevelComplete();
		});
	
	}
	
	// Update is called once per frame
	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			FindObjectOfType<GameManager>().LevelComplete();
		}
	}
}
