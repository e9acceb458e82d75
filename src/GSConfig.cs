using UnityEngine;

public class GSConfig : MonoBehaviour {
	static int[] levelMilestones = { 5, 10, 25, 50 };

	/// <summary>
	/// Reports each level milestone the unlocked count has reached.
	/// </summary>
	public static void CheckAchievments () {
		int reached = PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr);
		foreach (int level in levelMilestones)
			if (reached >= level)
				Social.ReportProgress ("level" + level, 100, success => { });
	}
}
