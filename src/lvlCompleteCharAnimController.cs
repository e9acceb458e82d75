/*
 * Keeps a static handle to the latest instance and drives its Animator's animState integer:
 * showIdle sets 0 and half a second later switches to 4, and resetAnimValues sets -1.
 */
using UnityEngine;

public class lvlCompleteCharAnimController : MonoBehaviour {

    Animator currentAnimator;
    public static lvlCompleteCharAnimController obj;

    void Awake()
    {
        obj = this;
    }

	// Use this for initialization
	void Start () {
	
	}

    void Update()
    {
    }

    public void showIdle()
    {
        // The Animator is fetched lazily, so any method may be called first, even before Start.
        if (currentAnimator == null)
        {
            currentAnimator = GetComponent<Animator>();
        }
        currentAnimator.SetInteger("animState", 0);
        Invoke("showHappy", 0.5f);
    }

    public void showHappy()
    {
        if (currentAnimator == null)
        {
            currentAnimator = GetComponent<Animator>();
        }
        currentAnimator.SetInteger("animState", 4);
    }

    public void resetAnimValues()
    {
        if (currentAnimator == null)
        {
            currentAnimator = GetComponent<Animator>();
        }
        currentAnimator.SetInteger("animState", -1);
    }


}
