/*
 * Awake stores the instance in mee; HideMe deactivates its whole object.
 */
using UnityEngine;

public class SliderControlHorizontal : MonoBehaviour {
	public static SliderControlHorizontal mee;

	void Awake () {
		mee = this;
	}

	public void HideMe () {
		gameObject.SetActive (false);
	}
}
