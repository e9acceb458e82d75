/*
 * Sets a level-selection character's animState to 2 every ten seconds, starting one second in;
 * Finished sets it back to 0 and resetAnimValues to -1.
 */
using UnityEngine;

public class lvlSelectionCharAnim : MonoBehaviour {

    Animator currentAnimator;

    private static targetCharAnim _instance;

    public static targetCharAnim Instance
    {
        get
        {
            // The search runs only while the cache is null, so FindObjectOfType runs once after a
            // targetCharAnim is found, and on every call while none exists.
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<targetCharAnim>();
            }
            return _instance;
        }
    }
    
    // Use this for initialization
	void Start ()
    {
        InvokeRepeating("showHappy", 1f, 10f);
    }

    public void Finished()
    {
        if (currentAnimator == null)
        {
            currentAnimator = GetComponent<Animator>();
        }
        currentAnimator.SetInteger("animState", 0);
    }

    public void showHappy()
    {
        if (currentAnimator == null)
        {
            currentAnimator = GetComponent<Animator>();
        }
        currentAnimator.SetInteger("animState", 2);
    }

    public void resetAnimValues()
    {
        if (currentAnimator == null)
        {
            currentAnimator = GetComponent<Animator>();
        }
        currentAnimator.SetInteger("animState", -1);
    }

    // Update is called once per frame
    void Update ()
    {
	
	}


}
