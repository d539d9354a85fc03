/*
 * Tracks whether a UI control is held, in a static flag that other code can read without a
 * reference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PressedForce : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {


	/// <summary>
	/// Shared by all instances, so the last press or release on any of them wins.
	/// </summary>
	public static bool pressing;
	// Use this for initialization
	void Start () {
		pressing = false;
	}
	
	public void OnPointerDown(PointerEventData eventData) {
		pressing = true;
	}

	public void OnPointerUp(PointerEventData eventData) {
		pressing = false;
	}

	void OnPress (bool isPressed) {
		if (isPressed) {
			pressing = true;
		} else {
			pressing = false;
		}
	}
}
