using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TypeWriter : MonoBehaviour {
	public Text printText;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}


	public void TextType(string passMsg) {
		StartCoroutine (TypeText (passMsg));
	}
	/// <summary>
	/// Appends one character per step, waiting one frame plus 0.1 seconds. Text already in the
	/// field is kept, not cleared.
	/// </summary>
	IEnumerator TypeText(string msg) {
		foreach (char letter in msg.ToCharArray()) {
			printText.text += letter; 
			yield return 0;
			yield return new WaitForSeconds (0.1f);
		}
	}
}
