using UnityEngine;

public class GameStateManager : MonoBehaviour {
	// The signed-in player's profile picture, set when the login loads it.
	public static Texture UserTexture;
}
