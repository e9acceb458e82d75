using UnityEngine;

public class LcAnim : MonoBehaviour {
	// Coins each daily challenge pays, one a challenge button.
	public static int[] DailyChallengeMoney = { 50, 75, 100, 125, 150, 200, 250 };
}
