// Stand-in for the host side of the Unity engine: runs frames (Start, Update, coroutines, invokes)
// over game time, resets the scene, prefs, time, input and sign-in between runs, and lets the
// example set the input for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static float FrameTime = 0.02f;

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float at, repeat;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float at;
			public int frame;
		}

		internal static List<Invocation> invokes = new List<Invocation> ();
		static List<Routine> routines = new List<Routine> ();
		static int frame;
		static double clock;

		public static void Reset ()
		{
			foreach (GameObject go in GameObject.all.ToArray ())
				go.Forget ();
			invokes.Clear ();
			routines.Clear ();
			PlayerPrefs.DeleteAll ();
			frame = 0;
			FrameTime = 0.02f;
			clock = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.down = Input.up = false;
			Input.mouse = new Vector3 ();
			Input.axes.Clear ();
			Input.touches.Clear ();
			Random.source = new System.Random (1);
			Social.reported.Clear ();
			Facebook.Unity.FB.IsLoggedIn = false;
			Parse.ParseUser.CurrentUser = null;
		}

		public static void LogIn ()
		{
			Facebook.Unity.FB.IsLoggedIn = true;
			Parse.ParseUser.CurrentUser = new Parse.ParseUser ();
		}

		public static void SetMouse (Vector3 position, bool down = false, bool up = false)
		{
			Input.mouse = position;
			Input.down = down;
			Input.up = up;
		}

		public static void SetAxis (string axisName, float value) { Input.axes [axisName] = value; }

		public static void SetTouch (TouchPhase phase, Vector2 delta)
		{
			Input.touches.Add (new Touch { phase = phase, deltaPosition = delta });
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameTime); i > 0; i--)
				Frame ();
		}

		public static void Frame ()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			List<MonoBehaviour> live = new List<MonoBehaviour> ();
			foreach (GameObject go in GameObject.all.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour m)
							live.Add (m);
			foreach (MonoBehaviour m in live)
				if (!m.started && Live (m)) {
					m.started = true;
					m.Call ("Start");
				}
			foreach (MonoBehaviour m in live)
				if (Live (m))
					m.Call ("Update");
			// Unity stops a behaviour's coroutines when its object is deactivated, but here a
			// routine only waits and resumes once the object is active again.
			foreach (Routine r in routines.ToArray ())
				if (r.frame < frame && r.at <= Time.time && r.owner && r.owner.gameObject.activeInHierarchy)
					Resume (r);
			foreach (Invocation i in invokes.ToArray ())
				if (i.at <= Time.time && invokes.Contains (i) && i.owner && i.owner.gameObject.activeInHierarchy) {
					if (i.repeat < 0)
						invokes.Remove (i);
					i.at += i.repeat;
					i.owner.Call (i.method);
				}
			Input.down = Input.up = false;
			Input.touches.Clear ();
		}

		static bool Live (MonoBehaviour m) { return m && m.enabled && m.gameObject.activeInHierarchy; }

		internal static void Resume (Routine r)
		{
			routines.Remove (r);
			if (!r.steps.MoveNext ())
				return;
			r.frame = frame;
			r.at = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add (r);
		}
	}
}
