/*
 * Holds one static star count, shared by every script without needing an instance.
 */
using UnityEngine;

public class bar : MonoBehaviour {
	public static int StarCount;
}
