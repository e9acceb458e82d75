using UnityEngine;

/// <summary>
/// The level target popup; it also unlocks boosters as levels are reached.
/// </summary>
public class TargetBoard : MonoBehaviour {
	public static TargetBoard obj;
	public bool powerupUnlock;
	public GameObject Popup;
	public TextMesh LevelText;
	static string[] boosters = { "Hammer", "Shuffle", "ExtraMoves" };
	static int[] boosterLevels = { 6, 10, 15 };

	void Awake () {
		obj = this;
	}

	public void ShowElements (int level) {
		LevelText.text = "Level " + level;
		Popup.SetActive (true);
	}

	/// <summary>
	/// Unlocks, once, each booster whose level the unlocked count has reached.
	/// </summary>
	public void UnlockBoosters () {
		int reached = PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr);
		for (int i = 0; i < boosters.Length; i++) {
			if (reached >= boosterLevels [i] && !PlayerPrefs.HasKey (boosters [i] + "Unlocked")) {
				PlayerPrefs.SetInt (boosters [i] + "Unlocked", 1);
				powerupUnlock = true;
			}
		}
	}
}
