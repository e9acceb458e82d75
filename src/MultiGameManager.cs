using UnityEngine;

public class MultiGameManager : MonoBehaviour {
	// Zero-based board being played; level counts are kept from index 1.
	public static int ActiveBoard;
}
