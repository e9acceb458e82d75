/*
 * Floats a balloon upward at a speed set by the moves left while two methods invoke each other to
 * sway it, and pauses the game for a hint until a saved flag exists.
 */
using UnityEngine;

public class lvlCompleteBalloonAnim : MonoBehaviour
{

	public int moveTime = 3;
	public int timeValue = 30;
	int rotateTimeRatio = 20;
	float balloonMovementSpeed = 0.02f;

	// Use this for initialization
	void Start ()
	{
		Rotate1 ();
		// With int arguments Random.Range excludes the maximum, so x lands on -2 to 2.
		gameObject.transform.localPosition = new Vector3 (Random.Range (-2, 3), gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
	}

	void Update()
	{

		// Speed by moves left, plus gameConfigs.pluss, as a step a frame at 60 fps: 0 gives 0.12,
		// 1-4 gives 0.07, 5-14 gives 0.055, 15 or more gives 0.040.
		if (balloonMovement.remainingMoves == 0) {
			balloonMovementSpeed = 0.12f + gameConfigs.pluss;
		} else if (balloonMovement.remainingMoves < 5) {
			balloonMovementSpeed = 0.07f + gameConfigs.pluss;
		}
		if (balloonMovement.remainingMoves >= 5 && balloonMovement.remainingMoves < 15) {
			balloonMovementSpeed = 0.055f + gameConfigs.pluss;
		} 
		else if (balloonMovement.remainingMoves >= 15) {
			balloonMovementSpeed = 0.040f + gameConfigs.pluss;
		}

		if (Time.timeScale != 0) {
			// Scaling by deltaTime times 60 keeps the step per frame at 60 fps; at 30 fps, 0.04
			// becomes 0.08 a frame.
			gameObject.transform.Translate (new Vector3 (0, balloonMovementSpeed * Time.deltaTime * 60, 0));
		}

		if(!PlayerPrefs.HasKey("balloonHint"))
	{
		if(gameObject.transform.localPosition.y >= 0)
		{
		balloonMovement.obj.balloonHint.SetActive(true);
		// Zero time scale also stops the climb above, and this check repeats every frame while the
		// key is absent.
		Time.timeScale = 0;
		}
	}
	}

	
	void Rotate1 ()
	{
		iTween.RotateTo (gameObject, iTween.Hash (
			"z", 10,
			"time", timeValue/rotateTimeRatio,               //duration
			"islocal", true,
			"easetype",iTween.EaseType.linear
			
			));
		// Integer division makes 30/20 a one-second swing; Rotate2 swings back and invokes this
		// again, so the two keep alternating.
		Invoke ("Rotate2", timeValue/rotateTimeRatio);
	}
	
	void Rotate2 ()
	{
		iTween.RotateTo (gameObject, iTween.Hash (
			"z", -10,
			"time", timeValue/rotateTimeRatio,               //duration
			"islocal", true,
			"easetype",iTween.EaseType.linear
			));
		Invoke ("Rotate1", timeValue/rotateTimeRatio);
	}

	public void moveToPosition ()
	{
			
		
	}

	void resetPos()
	{
			
			
	}




}
