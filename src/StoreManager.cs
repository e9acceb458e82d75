using UnityEngine;

/// <summary>
/// The PlayerPrefs keys of the saved progress.
/// </summary>
public class StoreManager : MonoBehaviour {
	public static string levelsUnlockedStr = "levelsUnlocked";
	public static string levelstarsStr = "levelStars";
	public static string levelsUnlockedDaillyChallenge = "levelsUnlockedDaillyChallenge";
}
