/*
 * Drops the menu character in with a delayed spring tween, then starts its animation; each
 * Finished call bounces it with two delayed tweens, plays bounce sounds unless the loading
 * background shows, and restarts the animation and the jump bar.
 */
using UnityEngine;

public class menuBoyAnimController : MonoBehaviour {

    Animator currentAnimator;
	
    void Start()
    {
        currentAnimator = GetComponent<Animator>();
        // The fall sound at 3.7 seconds lands inside the drop tween, which runs from 3.5 to 4.1
        // seconds.
        StartCoroutine(MainMenu.obj.playTitleSound(MenuSounds.charFall, 3.7f));

        iTween.MoveTo(gameObject, iTween.Hash(
            "x", -0.36f,                 
            "y", -1.27f,                
            "time", 0.6f,               
            "delay", 3.5f,
            "oncomplete", "startCharAnim",
            "oncompletetarget", gameObject,
            "easetype", iTween.EaseType.spring));
    }

    public void startCharAnim()
    {
        currentAnimator.SetInteger("AnimCount", 2);
    }

	// Update is called once per frame
    void Update()
    {
    }

    public void Finished()
    {
        if(!MainMenu.obj.LoadingBG.enabled)
        {
            StartCoroutine(MainMenu.obj.playTitleSound(MenuSounds.charBounceUp, 0.2f));
            StartCoroutine(MainMenu.obj.playTitleSound(MenuSounds.charBounceDown, 0.6f));
        }
        // The up tween runs from 0.2 to 0.5 seconds and the return starts at 0.5, so the two never
        // overlap.
        iTween.MoveTo(gameObject, iTween.Hash(
            "x", 0,
            "y", -0.6f,
            "time", 0.3f,
            "delay", 0.2f));

        iTween.MoveTo(gameObject, iTween.Hash(
            "x", -0.36f,
            "y", -1.27f,
            "time", 0.3f,
            "delay", 0.5f));

        currentAnimator.SetInteger("AnimCount", 2);
        StartCoroutine(jumpbarAnimation.jumpBarObj.jumpBarAnim(0.35f));
    }
    

    public void resetAnimValues()
    {
        currentAnimator.SetInteger("AnimCount", -1);
    }

   }
