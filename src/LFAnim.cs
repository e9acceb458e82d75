/*
 * Slides two boards in from x -30 and pops the cake, retry and Facebook buttons up from zero
 * scale. HidePageAnimation resets them in Awake and at the start of every animation, so replays
 * begin from the hidden pose.
 */
using UnityEngine;

public class LFAnim : MonoBehaviour {

	public GameObject FreeCoinsImage;
	public GameObject Board1;
	public GameObject Board2;
	
	public GameObject RetryBtn;
	public GameObject FbButton;
	public GameObject Cake;
	public static LFAnim obj;
	void Awake()
	{
		obj=this;
		HidePageAnimation();
	}
	void Start()
	{
		// The free-coins image shows until FBLoginForFirstTime is nonzero.
		if(PlayerPrefs.GetInt("FBLoginForFirstTime",0)==0)
		{
			FreeCoinsImage.SetActive(true);                         
		}
		else
		{
			FreeCoinsImage.SetActive(false);
		}
	}
	public void startPageAnimation()
	{
		HidePageAnimation();
		iTween.MoveTo(Board1,iTween.Hash("x",0,"time",0.5,"delay",0,"islocal",true));
		// Board2 rises to y 1.6, then from 0.5 s drops to y -10.4.
		iTween.MoveTo(Board2,iTween.Hash("x",0,"y",1.6,"time",0.5,"delay",0,"islocal",true));
		iTween.MoveTo(Board2,iTween.Hash("x",0,"y",-10.4,"time",0.5,"delay",0.5,"islocal",true));
		// Time 0 makes the cake appear at full size at once, after 0.8 s.
		iTween.ScaleTo(Cake,iTween.Hash("x",2.8,"y",2.8,"time",0,"delay",0.8,"islocal",true));
		iTween.ScaleTo(RetryBtn,iTween.Hash("x",3.36,"y",3.36,"time",0.5,"delay",0.6,"islocal",true));
		iTween.ScaleTo(FbButton,iTween.Hash("x",2.8,"y",2.8,"time",0.5,"delay",0.7,"islocal",true));
					
	}
	
	public void HidePageAnimation()
	{
		Board1.transform.localPosition=new Vector3(-30,Board1.transform.localPosition.y,Board1.transform.localPosition.z);
		Board2.transform.localPosition=new Vector3(-30,Board2.transform.localPosition.y,Board2.transform.localPosition.z);
		
		Cake.transform.localScale=new Vector3(0,0,Cake.transform.localScale.z);
		RetryBtn.transform.localScale=new Vector3(0,0,RetryBtn.transform.localScale.z);
		FbButton.transform.localScale=new Vector3(0,0,FbButton.transform.localScale.z);
	}
}
