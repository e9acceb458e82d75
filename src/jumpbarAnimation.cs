/*
 * Lets other scripts find the last-awoken instance, which, after a delay, pops its height to 1.3
 * times and springs back over 0.4 s.
 */
using UnityEngine;
using System.Collections;

public class jumpbarAnimation : MonoBehaviour {
	public static jumpbarAnimation jumpBarObj;

	void Awake () {
		jumpBarObj = this;
	}

	public IEnumerator jumpBarAnim (float delay) {
		yield return new WaitForSeconds (delay);
		iTween.ScaleFrom (gameObject, iTween.Hash ("y", transform.localScale.y * 1.3f, "time", 0.4f, "easetype", iTween.EaseType.spring));
	}
}
