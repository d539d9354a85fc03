/*
 * Keeps only the first object carrying this component alive across scene loads and destroys every
 * later copy.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DontDestroyOnLoad : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by all instances and stays true for the rest of the run.
	/// </summary>
	static bool created = false;

    void Awake() {
        Debug.Log("Dont destroy : " + gameObject.name);
        if (!created) {
            DontDestroyOnLoad(this.gameObject);
            created = true;
        } else {
            Destroy(this.gameObject);
        }
    }

}
