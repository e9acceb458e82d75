using UnityEngine;

public static class JMFUtils {
	static GameManager found;

	/// <summary>
	/// The scene's GameManager, looked up once and kept until it is destroyed.
	/// </summary>
	public static GameManager gm {
		get {
			if (!found)
				found = Object.FindObjectOfType<GameManager> ();
			return found;
		}
	}
}
