/*
 * Moves this object vertically from the Vertical axis and single-finger drags, keeping height
 * between 7 and 11; the clamp runs before the move, so one frame may overshoot.
 */
using UnityEngine;

public class Dorbedex : MonoBehaviour 
{
	public float speed = .05f;
	void Update()
	{
		if (transform.position.y <= 7f) {
			transform.position = new Vector3 (transform.position.x, 7f, transform.position.z);
		}
		if (transform.position.y >= 11f) {
			transform.position = new Vector3 (transform.position.x, 11f, transform.position.z);
		}
		transform.Translate (0, Input.GetAxis ("Vertical") * 10f * Time.deltaTime, 0);
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				Vector2 v = Input.GetTouch(0).deltaPosition;
				transform.Translate(0,v.y*speed,0);
			}
		}
	}
}
