using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the host's part for the opening and level 1: builds what each scene would hold, plays
/// frames on the engine stand-in and delivers the stones' contacts, as physics would.
/// </summary>
public static class Program {

	static GameObject Child (GameObject parent, string name, string tag = "Untagged") {
		var go = new GameObject (name) { tag = tag };
		go.transform.parent = parent.transform;
		return go;
	}

	static void PrintScene () {
		Console.WriteLine ("Active scene: " + SceneManager.GetActiveScene ().name);
	}

	public static void Main () {
		new GameObject ("Splash").AddComponent<SplashScene> ();
		while (SceneManager.GetActiveScene ().name != "MainMenu") {
			EngineLoop.Run (0.02f);
		}
		PrintScene ();

		// The menu's level selection is not in the code: Preferences keep level 1.
		new GameObject ("LoadingScene").AddComponent<LoadingScene> ();
		EngineLoop.Run (0.02f);
		PrintScene ();

		// GamePlay is built under an inactive root, so Awake runs once the fields are set, as in a scene load.
		var scene = new GameObject ("GamePlay");
		scene.SetActive (false);
		var prefabs = Child (scene, "Prefabs");
		prefabs.SetActive (false);
		Child (prefabs, "Stone", "stone").AddComponent<BoxCollider> ();

		var game = Child (scene, "GameManager").AddComponent<GameManager> ();
		game.pnLevelComplete = Child (scene, "pnLevelComplete");
		game.pnGamePlay = Child (scene, "pnGamePlay");
		game.pnGameOver = Child (scene, "pnGameOver");
		game.pnPause = Child (scene, "pnPause");
		game.nextButton = Child (game.pnLevelComplete, "Next");
		game.pnPleaseWait = Child (scene, "pnPleaseWait");
		game.rccCanvas = Child (scene, "RCCCanvas");
		game.pnLevelComplete.SetActive (false);
		game.pnGameOver.SetActive (false);
		game.pnPause.SetActive (false);

		var levelManager = Child (scene, "Levels").AddComponent<LevelManager> ();
		levelManager.Levels = new GameObject[16];
		for (int i = 0; i < 16; i++) {
			levelManager.Levels [i] = Child (levelManager.gameObject, "Level " + (i + 1));
		}
		var level = levelManager.Levels [0];
		var mission = Child (level, "Mission1").AddComponent<MissionAI> ();
		mission.mission = Mission.Mission1;
		mission.msnInstruction = Child (game.pnGamePlay, "Instruction").AddComponent<Text> ();
		mission.filledImg = Child (game.pnGamePlay, "Progress").AddComponent<Image> ();
		mission.filledImg.fillAmount = 0;
		mission.throwBtn = Child (game.pnGamePlay, "Throw");
		Child (level, "RCCCamera").AddComponent<RCC_Camera> ();
		var thrower = Child (level, "Player", "MainPlayer").AddComponent<ThrowObjects> ();
		thrower.player = thrower.transform;
		thrower.stone = prefabs.transform.GetChild (0).gameObject;
		for (int i = 0; i < 3; i++) {
			var section = Child (Child (level, "Section " + (i + 1)), "Road", "road");
			section.AddComponent<MeshRenderer> ();
			section.AddComponent<MeshCollider> ();
			section.AddComponent<StoneInRiver> ();
		}
		scene.SetActive (true);

		var sections = GameObject.FindGameObjectsWithTag ("road");
		int filled = 0;
		while (filled < sections.Length) {
			EngineLoop.Run (0.02f);
			var stones = GameObject.FindGameObjectsWithTag ("stone");
			if (stones.Length > 0) {
				sections [filled].SendMessage ("OnTriggerEnter", stones [0].GetComponent<Collider> ());
				filled++;
				// MissionDone comes 1 s after the contact, and the bar eases over 2 s.
				EngineLoop.Run (3.1f);
				Console.WriteLine ("Progress bar: " + mission.filledImg.fillAmount);
			}
		}
		Console.WriteLine ("Level complete panel shown: " + game.pnLevelComplete.activeSelf);
		Console.WriteLine ("Levels unlocked: " + Preferences.Instance.LevelUnlock);

		game.btn_Next ();
		EngineLoop.Run (0.02f);
		PrintScene ();
		Console.WriteLine ("Level: " + Preferences.Instance.Level);
	}
}
