using UnityEngine;

/// <summary>
/// A goal counter's pulse: it grows and shrinks until stopAnimation.
/// </summary>
public class targetAnim : MonoBehaviour {
	Vector3 size;

	void Awake () {
		size = transform.localScale;
	}

	void Start () {
		grow ();
	}

	void grow () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", size.x * 1.1f, "y", size.y * 1.1f, "time", 0.5f, "oncomplete", "shrink"));
	}

	void shrink () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", size.x, "y", size.y, "time", 0.5f, "oncomplete", "grow"));
	}

	public void stopAnimation () {
		iTween.Stop (gameObject);
		transform.localScale = size;
	}
}
