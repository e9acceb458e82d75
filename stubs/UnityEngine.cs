// Stand-in for the Unity engine's scene objects (UnityEngine): a plain stand-in, not an engine.
// Only the members the project's scripts, its classes and the example call. EngineLoop runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		public static GameObject Instantiate (GameObject original)
		{
			// The copy keeps the original's name as it is, while Unity appends "(Clone)" to it.
			GameObject copy = Copy (original);
			copy.transform.localPosition = original.transform.position;
			if (original.activeSelf)
				copy.SetActive (true);
			return copy;
		}

		static GameObject Copy (GameObject o)
		{
			GameObject c = new GameObject (o.name) { activeSelf = false };
			c.transform.localScale = o.transform.localScale;
			c.transform.localEulerAngles = o.transform.localEulerAngles;
			foreach (Component k in o.components)
				if (!(k is Transform))
					c.components.Add (k.CloneTo (c));
			foreach (Transform t in o.transform.children) {
				GameObject child = Copy (t.gameObject);
				child.activeSelf = t.gameObject.activeSelf;
				child.transform.parent = c.transform;
				child.transform.localPosition = t.localPosition;
			}
			return c;
		}

		/// <summary>
		/// Destruction happens at once and no OnDestroy is called, and a destroyed component gets
		/// no OnDisable; Unity defers destruction to the end of the frame and calls those methods.
		/// </summary>
		public static void Destroy (Object o)
		{
			if (o is Component k) {
				k.destroyed = true;
				k.gameObject.components.Remove (k);
				return;
			}
			GameObject go = (GameObject)o;
			go.SetActive (false);
			go.transform.parent = null;
			go.Forget ();
		}

		public static T FindObjectOfType<T> ()
		{
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.activeInHierarchy && go.GetComponent<T> () is T t)
					return t;
			return default (T);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; internal set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			all.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value)
				return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy)
				Toggle (value);
		}

		void Toggle (bool on)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour m && m.enabled && (on || m.awoken))
					m.Wake (on);
			foreach (Transform t in transform.children.ToArray ())
				if (t.gameObject.activeSelf)
					t.gameObject.Toggle (on);
		}

		internal void Forget ()
		{
			destroyed = true;
			all.Remove (this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform t in transform.children)
				t.gameObject.Forget ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour m && activeInHierarchy)
				m.Wake (true);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<T> () is T found)
					return found;
			return default (T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found)
		{
			if (!activeSelf)
				return;
			foreach (Component c in components)
				if (c is T t)
					found.Add (t);
			foreach (Transform t in transform.children)
				t.gameObject.Collect (found);
		}

		/// <summary>
		/// A method that no component has is skipped silently, and only parameterless methods are
		/// found; Unity's default SendMessage logs an error when nothing receives the message.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (Component c in components.ToArray ())
				if (c is MonoBehaviour m)
					m.Call (methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public T GetComponentInParent<T> () { return gameObject.GetComponentInParent<T> (); }

		public T[] GetComponentsInChildren<T> () { return gameObject.GetComponentsInChildren<T> (); }

		internal virtual Component CloneTo (GameObject owner)
		{
			Component c = (Component)MemberwiseClone ();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy && (value || m.awoken))
					m.Wake (value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component CloneTo (GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneTo (owner);
			m.awoken = m.started = false;
			return m;
		}

		internal void Wake (bool on)
		{
			if (on && !awoken) {
				awoken = true;
				Call ("Awake");
			}
			Call (on ? "OnEnable" : "OnDisable");
		}

		internal void Call (string methodName)
		{
			for (Type t = GetType (); t != typeof (MonoBehaviour); t = t.BaseType) {
				MethodInfo m = t.GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					if (m.Invoke (this, null) is IEnumerator routine)
						StartCoroutine (routine);
					return;
				}
			}
		}

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			EngineLoop.invokes.Add (new EngineLoop.Invocation { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			EngineLoop.invokes.RemoveAll (i => i.owner == this && i.method == methodName);
		}

		public void StartCoroutine (string methodName) { Call (methodName); }

		public void StartCoroutine (IEnumerator routine)
		{
			EngineLoop.Resume (new EngineLoop.Routine { owner = this, steps = routine });
		}

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		Transform up;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove (this);
				up = value;
				if (up != null)
					up.children.Add (this);
			}
		}

		/// <summary>
		/// Only the parents' local positions are added, so unlike in Unity the parents' rotation
		/// and scale never change the world position.
		/// </summary>
		public Vector3 position {
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		/// <summary>
		/// Matches only the exact name of a direct child, while Unity's lookup also accepts a
		/// slash-separated path to deeper children.
		/// </summary>
		public Transform FindChild (string childName)
		{
			return children.Find (t => t.gameObject.name == childName);
		}

		public void Translate (Vector3 translation) { localPosition = localPosition + translation; }

		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }
	}
}
