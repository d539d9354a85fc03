// Stand-in of the Unity engine (UnityEngine): the components, assets and services the game's
// scripts use, as plain state. Not Unity's code: nothing is simulated, drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class MeshCollider : Collider {
	}

	public class CapsuleCollider : Collider {
	}

	/// <summary>A contact, made by whoever delivers OnCollisionEnter.</summary>
	public class Collision {
		public Collision (GameObject gameObject) {
			this.gameObject = gameObject;
		}

		public GameObject gameObject { get; private set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotation = 112
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public float drag;
		public RigidbodyConstraints constraints;
		/// <summary>Stand-in only: the sum of the forces added.</summary>
		public Vector3 addedForce;

		public void AddForce (Vector3 force) {
			addedForce += force;
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer {
	}

	public class Material : Object {
		public Color color = new Color (1, 1, 1, 1);
		public Vector2 mainTextureScale = new Vector2 (1, 1);
	}

	public class Light : Behaviour {
		public float intensity = 1;
		public Color color;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Handheld {
		/// <summary>Stand-in only: whether the loading indicator is shown.</summary>
		public static bool activityIndicatorShown;

		public static void StartActivityIndicator () {
			activityIndicatorShown = true;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue) {
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			ints [key] = value;
		}

		public static void DeleteAll () {
			ints.Clear ();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		/// <summary>The max is exclusive.</summary>
		public static int RandomRange (int min, int max) {
			return random.Next (min, max);
		}
	}

	public sealed class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	public sealed class HideInInspector : Attribute {
	}
}
