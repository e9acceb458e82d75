using UnityEngine;

/// <summary>
/// A level button on the map, with the children Lev_No, Lock and Star1 to Star3.
/// </summary>
public class LoadThisLevel : MonoBehaviour {
	public int clevel;
	public bool isLocked;
	public bool isLockedDcm;
	public static int lvlnum;

	/// <summary>
	/// Shows as many stars as the saved star string holds for this level, none past its end.
	/// </summary>
	public void starSetupFun () {
		string stars = PlayerPrefs.GetString (StoreManager.levelstarsStr, string.Empty);
		int count = clevel <= stars.Length ? stars [clevel - 1] - '0' : 0;
		for (int i = 1; i <= 3; i++) {
			Transform star = transform.FindChild ("Star" + i);
			if (star)
				star.gameObject.SetActive (i <= count);
		}
	}

	public void CheckLocks () {
		showLock (isLocked);
	}

	public void CheckChallengeLocks () {
		showLock (isLockedDcm);
	}

	void showLock (bool locked) {
		transform.FindChild ("Lock").gameObject.SetActive (locked);
	}
}
