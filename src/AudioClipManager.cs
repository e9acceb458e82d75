using UnityEngine;

public enum InGameSounds { Frozen, ColorBlockerBlast }

/// <summary>
/// Plays the in-game sounds, one clip each, in InGameSounds order.
/// </summary>
public class AudioClipManager : MonoBehaviour {
	public static AudioClipManager Instance;
	public AudioClip[] clips;

	void Awake () {
		Instance = this;
	}

	public void Play (InGameSounds sound) {
		GetComponent<AudioSource> ().PlayOneShot (clips [(int)sound]);
	}
}
