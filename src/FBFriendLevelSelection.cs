/*
 * Holds the renderer of the map marker's profile picture.
 */
using UnityEngine;

public class FBFriendLevelSelection : MonoBehaviour {
	public Renderer ProfilePic;
}
