/*
 * Shares its last-awoken instance, a balloon hint object and a static remaining-moves count.
 */
using UnityEngine;

public class balloonMovement : MonoBehaviour {
	public static balloonMovement obj;
	public static int remainingMoves;
	public GameObject balloonHint;

	void Awake () {
		obj = this;
	}
}
