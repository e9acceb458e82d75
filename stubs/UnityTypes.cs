// Stand-in for the Unity engine's value types, input, prefs, time and the components the scripts
// touch (UnityEngine): plain data, no rendering, sound or physics.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () { return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		internal static bool down, up;
		internal static Vector3 mouse;
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static List<Touch> touches = new List<Touch> ();

		/// <summary>
		/// The button number is ignored, so every button reports the same pressed state, unlike
		/// Unity, which tracks each button on its own.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return down; }

		public static bool GetMouseButtonUp (int button) { return up; }

		public static Vector3 mousePosition { get { return mouse; } }

		/// <summary>
		/// An axis that was never set gives 0 here, while Unity throws an ArgumentException for an
		/// axis name that is not set up in its input settings.
		/// </summary>
		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float v) ? v : 0; }

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches [index]; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the life of the process, while Unity's PlayerPrefs are
		/// written to disk.
		/// </summary>
		static Dictionary<string, object> saved = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) { return saved.TryGetValue (key, out object v) ? (int)v : defaultValue; }

		public static void SetInt (string key, int value) { saved [key] = value; }

		public static string GetString (string key, string defaultValue = "") { return saved.TryGetValue (key, out object v) ? (string)v : defaultValue; }

		public static void SetString (string key, string value) { saved [key] = value; }

		public static bool HasKey (string key) { return saved.ContainsKey (key); }

		public static void DeleteAll () { saved.Clear (); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Random
	{
		internal static System.Random source = new System.Random (1);

		public static int Range (int min, int max) { return source.Next (min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> values = new Dictionary<string, int> ();

		public void SetInteger (string name, int value) { values [name] = value; }

		public int GetInteger (string name) { return values.TryGetValue (name, out int v) ? v : 0; }
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play (bool withChildren)
		{
			foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem> () : new[] { this })
				ps.isPlaying = true;
		}
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material ();
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public List<AudioClip> played = new List<AudioClip> ();

		public void PlayOneShot (AudioClip clip) { played.Add (clip); }
	}

	public static class Social
	{
		public static List<string> reported = new List<string> ();

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			reported.Add (achievementID);
			callback (true);
		}
	}
}
