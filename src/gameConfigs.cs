using UnityEngine;

public class gameConfigs : MonoBehaviour {
	// Added to every balloon speed band.
	public static float pluss;
}
