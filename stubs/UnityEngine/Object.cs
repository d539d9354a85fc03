// Stand-in of the Unity engine (UnityEngine): objects, components, behaviours and transforms,
// with the members the game's scripts call. Not Unity's code: no physics and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		internal bool destroyed;

		/// <summary>A destroyed object tests as false, as in Unity.</summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public static void Destroy (Object obj, float t = 0) {
			if (!obj)
				return;
			// A zero delay destroys the object at once, whereas Unity defers destruction until
			// after the current Update loop, so there the object still tests true for the rest of
			// that frame.
			if (t > 0)
				EngineLoop.Later (obj, t, 0, obj.DestroyNow);
			else
				obj.DestroyNow ();
		}

		public static void DontDestroyOnLoad (Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		public static T FindObjectOfType<T> () where T : Object {
			foreach (var go in EngineLoop.objects) {
				var found = go.activeInHierarchy ? go.GetComponent<T> () : null;
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Copies a GameObject with its children and components, Awake running once the copy is whole.</summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object {
			// Only a GameObject original is handled: a component passed here leaves source null
			// and reading its name throws, whereas Unity copies the component's GameObject and
			// returns the copied component.
			var source = original as GameObject;
			var copy = Copy (source, parent, source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				copy.Wake ();
			return copy as T;
		}

		static GameObject Copy (GameObject original, Transform parent, string name) {
			var go = new GameObject (name) { tag = original.tag, activeSelf = false };
			go.transform.parent = parent;
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localEulerAngles = original.transform.localEulerAngles;
			go.transform.localScale = original.transform.localScale;
			foreach (var c in original.components)
				if (!(c is Transform))
					go.Attach ((Component)c.MemberwiseClone ());
			foreach (var child in original.transform.children)
				Copy (child.gameObject, go.transform, child.gameObject.name);
			go.activeSelf = original.activeSelf;
			return go;
		}

		internal virtual void DestroyNow () {
			destroyed = true;
		}
	}

	public sealed class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		internal bool kept;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			EngineLoop.objects.Add (this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject {
			get { return this; }
		}
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy {
			get { return !destroyed && activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			if (activeInHierarchy)
				Wake ();
		}

		/// <summary>Calls Awake on the behaviours not yet awake, here and in the active children.</summary>
		internal void Wake () {
			foreach (var c in components.ToArray ()) {
				var b = c as MonoBehaviour;
				if (b && !b.awoken && activeInHierarchy) {
					b.awoken = true;
					b.Call ("Awake");
				}
			}
			foreach (var child in transform.children.ToArray ())
				if (child.gameObject.activeInHierarchy)
					child.gameObject.Wake ();
		}

		public T GetComponent<T> () {
			foreach (var c in components)
				if (c is T found && c)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Attach (new T ());
		}

		internal Component Attach (Component c) {
			c.gameObject = this;
			c.destroyed = false;
			if (c is MonoBehaviour b)
				b.awoken = b.started = false;
			components.Add (c);
			if (activeInHierarchy)
				Wake ();
			return c;
		}

		/// <summary>Calls the named method, private or not, on each behaviour of an active object.</summary>
		public void SendMessage (string methodName, object value) {
			if (!activeInHierarchy)
				return;
			foreach (var c in components.ToArray ())
				if (c is MonoBehaviour b && b)
					b.Call (methodName, value);
		}

		public static GameObject FindWithTag (string tag) {
			var found = FindGameObjectsWithTag (tag);
			return found.Length > 0 ? found [0] : null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return EngineLoop.objects.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		internal override void DestroyNow () {
			if (destroyed)
				return;
			foreach (var child in transform.children.ToArray ())
				child.gameObject.DestroyNow ();
			foreach (var c in components)
				c.destroyed = true;
			destroyed = true;
			if (transform.parent)
				transform.parent.children.Remove (transform);
			EngineLoop.objects.Remove (this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal override void DestroyNow () {
			destroyed = true;
			gameObject.components.Remove (this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			EngineLoop.StartCoroutine (this, routine);
		}

		public void Invoke (string methodName, float time) {
			EngineLoop.Later (this, time, 0, () => Call (methodName));
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			EngineLoop.Later (this, time, repeatRate, () => Call (methodName));
		}

		public static void print (object message) {
			Debug.Log (message);
		}

		/// <summary>Finds a method by name, as Unity does for Start, Update and messages; an exception is logged, as Unity does.</summary>
		internal void Call (string methodName, params object[] args) {
			var m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null)
					m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
			} catch (Exception e) {
				Debug.Log (e);
			}
		}
	}

	/// <summary>Local position, angles and scale; the world position adds the parents' positions.</summary>
	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 angles;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				var world = position;
				if (parentTransform)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value)
					value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}

		public Vector3 localEulerAngles {
			get { return new Vector3 (Wrap (angles.x), Wrap (angles.y), Wrap (angles.z)); }
			set { angles = value; }
		}

		public Quaternion rotation {
			get { return new Quaternion { eulerAngles = localEulerAngles }; }
			// Unity's rotation is the world rotation; here it reads and writes the local angles,
			// ignoring any parent.
			set { angles = value.eulerAngles; }
		}

		public Vector3 right {
			get { return Turn (new Vector3 (1, 0, 0)); }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index) {
			return children [index];
		}

		public void Translate (Vector3 translation) {
			localPosition += Turn (translation);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) {
			angles += new Vector3 (xAngle, yAngle, zAngle);
		}

		/// <summary>
		/// Only the Y angle is applied, whereas Unity's right and Translate use the full rotation,
		/// so X and Z angles change neither here.
		/// </summary>
		Vector3 Turn (Vector3 v) {
			double a = angles.y * Math.PI / 180;
			return new Vector3 ((float)(v.x * Math.Cos (a) + v.z * Math.Sin (a)), v.y, (float)(v.z * Math.Cos (a) - v.x * Math.Sin (a)));
		}

		static float Wrap (float angle) {
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

	}
}
