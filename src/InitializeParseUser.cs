using UnityEngine;
using Parse;

/// <summary>
/// Keeps the player's progress on the signed-in account.
/// </summary>
public class InitializeParseUser : MonoBehaviour {
	public static InitializeParseUser mee;

	void Awake () {
		mee = this;
	}

	public void saveUserDataToParse (string key, string value) {
		ParseUser.CurrentUser [key] = value;
		ParseUser.CurrentUser.SaveAsync ();
	}

	public void SetStarsFromParse () {
		PlayerPrefs.SetString (StoreManager.levelstarsStr, ParseUser.CurrentUser.Get<string> (StoreManager.levelstarsStr));
	}
}
