using UnityEngine;

public class LevelSelection : MonoBehaviour {

	/// <summary>
	/// Shows the loading indicator while the next scene loads.
	/// </summary>
	public static void startDialog () {
		Handheld.StartActivityIndicator ();
	}
}
