using UnityEngine;

public class LolipopAnim : MonoBehaviour {
	// True while the lollipop animation plays.
	public static bool LolyPopInActive;
}
