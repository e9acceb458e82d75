/*
 * Loops a squash: iTween scales local y to y1 then y2 every half second, each onComplete starting
 * the next. Separately the Animator is switched off for 2 s after each 1 s running.
 */
using UnityEngine;

public class LS_CharAnim : MonoBehaviour {
	public Animator Char;	
	public float y1 = .97f;
	public float y2 = 1;
	// Use this for initialization
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("y",y1,"time",.5,"delay",0,"islocal",true,"easetype","linear","onComplete","PlayAnim","onCompleteTarget",gameObject));
		Invoke("EyeBlink",1);
	}
	void PlayAnim()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("y",y2,"time",.5,"delay",0,"islocal",true,"easetype","linear","onComplete","PlayAnim2","onCompleteTarget",gameObject));
	}
	void PlayAnim2()
	{
		iTween.ScaleTo(gameObject,iTween.Hash("y",y1,"time",.5,"delay",0,"islocal",true,"easetype","linear","onComplete","PlayAnim","onCompleteTarget",gameObject));
	}
	void EyeBlink()
	{
		Char.enabled=false;
		Invoke("EyeBlinkPlay",2);
	}
	void EyeBlinkPlay()
	{
		Char.enabled=true;
		Invoke("EyeBlink",1);
	}
}
