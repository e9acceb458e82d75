using UnityEngine;
using System.Collections;

/// <summary>
/// The level's goal counters. The last created instance is reachable through obj.
/// </summary>
public class WinningConditions : MonoBehaviour {
	public static WinningConditions obj;
	public static int TotalChocolates;
	public static int[] TotalColorBlockerCount = new int[6];
	public static bool Maxlevelplayed;

	public TextMesh ChocolateCountText;
	public TextMesh[] ColorBlockerTexts;
	public GameObject[] ChocolateRef;

	void Awake () {
		obj = this;
	}

	/// <summary>
	/// A copy of the broken panel flies to the counter's position and scale under its parent, then is removed.
	/// </summary>
	public IEnumerator collectPanel (BoardPanel bp, Vector3 position, Vector3 scale, Transform parent) {
		GameObject piece = Instantiate (bp.gameObject);
		piece.transform.parent = parent;
		piece.transform.position = bp.transform.position;
		iTween.MoveTo (piece, iTween.Hash ("x", position.x, "y", position.y, "z", position.z, "time", 0.5f));
		iTween.ScaleTo (piece, iTween.Hash ("x", scale.x, "y", scale.y, "z", scale.z, "time", 0.5f));
		yield return new WaitForSeconds (0.6f);
		Destroy (piece);
	}
}
