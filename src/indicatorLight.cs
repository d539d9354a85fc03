/*
 * Every two seconds, moves the light up or down and tints it toward red or blue.
 */
using UnityEngine;
using DG.Tweening;
public class indicatorLight : MonoBehaviour {
	public Light lt;
	float timeLeft;
	int count;
	void Start () {
		lt = GetComponent<Light> ();
		count = 1;
		// Timing: the first change comes after 2 seconds, and lightChanging resets timeLeft to 2
		// each time it runs.
		timeLeft = 2;
		lt.intensity = 5;
	}
	void lightChanging() {
		count++;
		timeLeft = 2;
		// Count starts at 1, so the first call makes it 2 and moves the light up; the next call
		// moves it down.
		if (count % 2 == 0) {
			lt.color = Color.Lerp (Color.red, Color.blue, Time.deltaTime);
			lt.transform.DOLocalMoveY (transform.position.y + 5, 2, false);
		} else {
			lt.color = Color.Lerp (Color.blue, Color.red, Time.deltaTime);
			lt.transform.DOLocalMoveY (transform.position.y - 5, 2, false);
		}
	}

	void Update () {
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			lightChanging ();

		}
		
	}
}
