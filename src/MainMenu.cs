using UnityEngine;
using System.Collections;

public enum MenuSounds { charFall, charBounceUp, charBounceDown }

/// <summary>
/// The main menu: its loading background and title sounds, one clip each in MenuSounds order.
/// </summary>
public class MainMenu : MonoBehaviour {
	public static MainMenu obj;
	public Renderer LoadingBG;
	public AudioClip[] titleSounds;

	void Awake () {
		obj = this;
	}

	public IEnumerator playTitleSound (MenuSounds sound, float delay) {
		yield return new WaitForSeconds (delay);
		GetComponent<AudioSource> ().PlayOneShot (titleSounds [(int)sound]);
	}
}
