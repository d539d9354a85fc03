// Stand-in of the Unity engine (UnityEngine, UnityEngine.SceneManagement): the host's frame loop,
// time, coroutines, Invoke and scene loads. Not Unity's code: scenes hold no content here.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	/// <summary>The host's part: plays frames of 0.02 s, as Unity does for its scenes.</summary>
	public static class EngineLoop {
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<Routine> routines = new List<Routine> ();
		static readonly List<Timer> timers = new List<Timer> ();
		/// <summary>Scaled seconds played so far.</summary>
		internal static double now;
		internal static int frame;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public YieldInstruction wait;
			public int frame;
		}

		class Timer {
			public Object owner;
			public double due;
			public float rate;
			public Action act;
		}

		public static void Run (float seconds) {
			for (int n = (int)Math.Round (seconds / 0.02f); n > 0; n--)
				Frame ();
		}

		static void Frame () {
			frame++;
			now += Time.deltaTime;
			Each (false, b => {
				if (!b.started) {
					b.started = true;
					b.Call ("Start");
				}
			});
			Each (true, b => b.Call ("FixedUpdate"));
			Each (true, b => b.Call ("Update"));
			DG.Tweening.Tweener.PlayFrame ();
			foreach (var t in timers.ToArray ()) {
				if (!t.owner)
					timers.Remove (t);
				else if (now >= t.due - 1e-4) {
					if (t.rate > 0)
						t.due += t.rate;
					else
						timers.Remove (t);
					t.act ();
				}
			}
			foreach (var r in routines.ToArray ()) {
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && (r.wait == null || !r.wait.keepWaiting))
					Step (r);
			}
			SceneManager.EndFrame ();
		}

		/// <summary>Runs an action on each enabled behaviour of an active object; Update waits for Start.</summary>
		static void Each (bool startedOnly, Action<MonoBehaviour> act) {
			foreach (var go in objects.ToArray ())
				foreach (var c in go.components.ToArray ())
					if (c is MonoBehaviour b && b && b.enabled && go.activeInHierarchy && (b.started || !startedOnly))
						act (b);
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator steps) {
			var r = new Routine { owner = owner, steps = steps };
			routines.Add (r);
			Step (r);
		}

		/// <summary>Runs a coroutine to its next yield: null or 0 waits a frame, an instruction until it is done.</summary>
		static void Step (Routine r) {
			r.frame = frame;
			try {
				if (r.steps.MoveNext ()) {
					r.wait = r.steps.Current as YieldInstruction;
					return;
				}
			} catch (Exception e) {
				Debug.Log (e);
			}
			routines.Remove (r);
		}

		internal static void Later (Object owner, float delay, float rate, Action act) {
			timers.Add (new Timer { owner = owner, due = now + delay, rate = rate, act = act });
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime {
			get { return 0.02f * timeScale; }
		}
	}

	public class YieldInstruction {
		internal virtual bool keepWaiting {
			get { return false; }
		}
	}

	/// <summary>Waits scaled seconds.</summary>
	public sealed class WaitForSeconds : YieldInstruction {
		readonly double until;

		public WaitForSeconds (float seconds) {
			until = EngineLoop.now + seconds;
		}

		internal override bool keepWaiting {
			get { return EngineLoop.now < until - 1e-4; }
		}
	}

	public static class Application {
		/// <summary>Stand-in only: the last URL opened.</summary>
		public static string openedURL;

		public static void LoadLevel (string name) {
			SceneManager.LoadScene (name);
		}

		public static void OpenURL (string url) {
			openedURL = url;
		}
	}

	/// <summary>Progress is 0.9 from the frame after the request, and 1 once the scene is loaded.</summary>
	public class AsyncOperation {
		internal string sceneName;
		internal int frame;
		public float progress;
		public bool allowSceneActivation = true;
	}
}

namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name { get; internal set; }
	}

	/// <summary>A load ends the frame: every object not kept by DontDestroyOnLoad is destroyed.</summary>
	public static class SceneManager {
		static Scene active;
		static string pending;
		static readonly List<AsyncOperation> loading = new List<AsyncOperation> ();

		public static Scene GetActiveScene () {
			return active;
		}

		public static void LoadScene (string sceneName) {
			pending = sceneName;
		}

		public static AsyncOperation LoadSceneAsync (string sceneName) {
			var op = new AsyncOperation { sceneName = sceneName, frame = EngineLoop.frame };
			loading.Add (op);
			return op;
		}

		internal static void EndFrame () {
			foreach (var op in loading.ToArray ()) {
				if (op.frame < EngineLoop.frame)
					op.progress = 0.9f;
				if (op.progress >= 0.9f && op.allowSceneActivation) {
					loading.Remove (op);
					op.progress = 1;
					pending = op.sceneName;
				}
			}
			if (pending == null)
				return;
			foreach (var go in EngineLoop.objects.ToArray ())
				if (!go.transform.parent && !go.kept)
					Object.Destroy (go);
			active = new Scene { name = pending };
			pending = null;
		}
	}
}
