using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts each test from a clean world, and builds the objects a scene would hold.
/// </summary>
public abstract class World {

	protected readonly ZalrefenSdk sdk = ZalrefenSdk.Instance;

	protected World () {
		SceneManager.LoadScene ("Test");
		EngineLoop.Run (0.02f);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Handheld.activityIndicatorShown = false;
		sdk.bannerShown = sdk.nativeShown = false;
		sdk.sequenceShown = 0;
		sdk.log.Clear ();
	}

	protected static GameObject Make (string name, string tag = "Untagged", GameObject parent = null) {
		var go = new GameObject (name) { tag = tag };
		go.transform.parent = parent ? parent.transform : null;
		return go;
	}

	/// <summary>A prefab: a child of an inactive holder, so that only its copies play.</summary>
	protected static GameObject Prefab (string name, string tag = "Untagged") {
		var holder = Make ("Prefabs");
		holder.SetActive (false);
		return Make (name, tag, holder);
	}

	protected static T Add<T> (string name = "Object", string tag = "Untagged") where T : Component, new() {
		return Make (name, tag).AddComponent<T> ();
	}

	/// <summary>Gives every unset GameObject field its own object, as a scene's references would.</summary>
	protected static void Wire (object script) {
		foreach (var field in script.GetType ().GetFields ())
			if (field.FieldType == typeof (GameObject) && field.GetValue (script) == null)
				field.SetValue (script, Make (field.Name));
	}

	/// <summary>A GameManager with its panels, and a LevelManager with the given number of levels; Start not yet run.</summary>
	protected static GameManager Game (int levels = 16) {
		var game = Add<GameManager> ("GameManager");
		Wire (game);
		game.pnLevelComplete.SetActive (false);
		game.pnGameOver.SetActive (false);
		game.pnPause.SetActive (false);
		var scene = Make ("Levels");
		scene.SetActive (false);
		var levelManager = scene.AddComponent<LevelManager> ();
		levelManager.Levels = new GameObject[levels];
		for (int i = 0; i < levels; i++)
			levelManager.Levels [i] = Make ("Level " + (i + 1), "Untagged", scene);
		scene.SetActive (true);
		return game;
	}
}
