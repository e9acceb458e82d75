// Replacement for the iTween tweening library, written from the project's calls: each tween is a
// component on its object that the engine updates. It waits its delay, takes its start then, reaches
// the target exactly at the end and then sends oncomplete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutSine, easeOutCirc }

	string kind;
	Hashtable args;
	float elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i < args.Length; i += 2)
			h [args [i].ToString ().ToLower ()] = args [i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, "move"); }

	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, "scale"); }

	public static void RotateTo (GameObject target, Hashtable args) { Launch (target, args, "rotate"); }

	public static void ScaleFrom (GameObject target, Hashtable args)
	{
		Vector3 back = target.transform.localScale;
		target.transform.localScale = Pick (args, back);
		Hashtable h = new Hashtable (args);
		h ["x"] = back.x;
		h ["y"] = back.y;
		h ["z"] = back.z;
		Launch (target, h, "scale");
	}

	public static void Stop (GameObject target)
	{
		foreach (Component c in target.components.ToArray ())
			if (c is iTween)
				Destroy (c);
	}

	static void Launch (GameObject target, Hashtable args, string kind)
	{
		iTween t = target.AddComponent<iTween> ();
		t.kind = kind;
		t.args = args;
	}

	static Vector3 Pick (Hashtable args, Vector3 v)
	{
		return new Vector3 (Number (args, "x", v.x), Number (args, "y", v.y), Number (args, "z", v.z));
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	bool local { get { return args ["islocal"] is bool b && b; } }

	Vector3 Value {
		get { return kind == "scale" ? transform.localScale : kind == "rotate" ? transform.localEulerAngles : local ? transform.localPosition : transform.position; }
		set {
			if (kind == "scale")
				transform.localScale = value;
			else if (kind == "rotate")
				transform.localEulerAngles = value;
			else if (local)
				transform.localPosition = value;
			else
				transform.position = value;
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		float delay = Number (args, "delay", 0);
		if (elapsed < delay)
			return;
		if (!begun) {
			begun = true;
			from = Value;
			to = Pick (args, from);
		}
		float time = Number (args, "time", 1);
		float t = time <= 0 ? 1 : Math.Min (1, (elapsed - delay) / time);
		Value = At (t < 1 ? Ease (args ["easetype"], t) : 1);
		if (t < 1)
			return;
		Destroy (this);
		if (args ["oncomplete"] is string done)
			((args ["oncompletetarget"] as GameObject) ?? gameObject).SendMessage (done);
	}

	Vector3 At (float e)
	{
		// A path is followed as straight segments between its points, with time split evenly
		// across the segments, while iTween itself runs a curved spline through them.
		Vector3[] path = args ["path"] as Vector3[];
		if (path == null)
			return from + (to - from) * e;
		float s = Math.Max (0, e) * (path.Length - 1);
		int i = Math.Min ((int)s, path.Length - 2);
		return path [i] + (path [i + 1] - path [i]) * (s - i);
	}

	static float Ease (object ease, float t)
	{
		// A tween with no easetype is linear here, while iTween's own default ease is easeOutExpo.
		switch (ease == null ? "linear" : ease.ToString ()) {
		case "easeOutSine":
			return (float)Math.Sin (t * Math.PI / 2);
		case "easeOutCirc":
			return (float)Math.Sqrt (1 - (t - 1) * (t - 1));
		case "spring":
			return 1 - (float)(Math.Cos (t * Math.PI * 2.5) * (1 - t) * (1 - t));
		default:
			return t;
		}
	}
}
