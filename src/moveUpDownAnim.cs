using UnityEngine;

public class moveUpDownAnim : MonoBehaviour {

	public float timeValue;
	public float moveDiff;
	private float defaultPosy;

	private bool canMove;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		// The baseline is taken on every enable, and the object bobs between that y plus and minus
		// moveDiff.
		defaultPosy = gameObject.transform.localPosition.y;
		canMove = true;

		Invoke ("moveUp", 1);
	}

	/// <summary>
	/// Clearing the flag, the pending invokes and the tweens keeps a re-enable from stacking a
	/// second loop, and putting y back at the baseline keeps the next baseline from drifting.
	/// </summary>
	void OnDisable()
	{
		canMove = false;
		CancelInvoke ("moveUp");
		CancelInvoke ("moveDown");

		iTween.Stop (gameObject);
		gameObject.transform.localPosition = new Vector3 (gameObject.transform.localPosition.x, defaultPosy, gameObject.transform.localPosition.z);
	}

	public void moveUp ()
	{
		if (canMove) 
		{
			// The opposite move is scheduled to start as this tween ends, so up and down alternate
			// while enabled.
			Invoke ("moveDown", timeValue);

			iTween.MoveTo (gameObject, iTween.Hash (
				"y", defaultPosy + moveDiff,
				"time", timeValue,                       //duration
				"islocal", true,
				"easetype", iTween.EaseType.linear
			));
		}
	}

	public void moveDown ()
	{
		if (canMove) 
		{
			Invoke ("moveUp", timeValue);

			iTween.MoveTo (gameObject, iTween.Hash (
				"y", defaultPosy - moveDiff,
				"time", timeValue,                       //duration
				"islocal", true,
				"easetype", iTween.EaseType.linear
			));
		}
	}
}
