/*
 * Panel behavior for a color blocker tied to slot 5 of the per-kind counters, goal texts and hit
 * animation. The cell is solid and cannot fall, match, swap, be filled or be stolen. A splash hit
 * while the lollipop animation is inactive lowers durability. Below zero, with this kind still
 * counted on the active board, the level and global counts drop and the goal text updates. At
 * zero, the goal widget stops animating and is tweened upward.
 */
using UnityEngine;

[AddComponentMenu("JMF/Panels/ColorBlockerSix")]
public class ColorBlockerSix : PanelDefinition {
	/// <summary>
	/// Slot read in ColorBlockerCount rows, TotalColorBlockerCount and ColorBlockerTexts, and
	/// passed to the hit animation.
	/// </summary>
	int indexBlocker = 5;
	
	public ColorBlockerSix (){
	}
	
	private static GameManager gm{
		get{
			return JMFUtils.gm;
		}
	}
	
	/******************************************* Splash Handlers ****************************************************/
	public override bool  splashDamage (BoardPanel bp) {
		// Durability 0 goes to -1 on the first hit and is counted; durability 2 needs three hits.
		// Sound and animation play on each hit passing this check, and true is returned either
		// way.
		if (!LolipopAnim.LolyPopInActive) {
			bp.durability--;
			// The row is chosen with ActiveBoard + 1 (board 0 reads row 1), then column 5; a zero
			// count blocks further decrements.
			if (MironoLevelParserXML.currentLevelVo.ColorBlockerCount [MultiGameManager.ActiveBoard + 1][indexBlocker] > 0 && bp.durability < 0) {

				MironoLevelParserXML.currentLevelVo.ColorBlockerCount [MultiGameManager.ActiveBoard + 1][indexBlocker]--;
				WinningConditions.TotalColorBlockerCount [indexBlocker]--;
				WinningConditions.obj.ColorBlockerTexts [indexBlocker].text = WinningConditions.TotalColorBlockerCount [indexBlocker].ToString ();
				Debug.Log("---- color Blocker Six splashDamage:::"+WinningConditions.TotalColorBlockerCount [indexBlocker]);
				// Because targetAnim is disabled below, only the first hit reaching zero moves the
				// widget 30 units up in local y over 2 seconds after a 1-second delay.
				if(WinningConditions.TotalColorBlockerCount [indexBlocker]<=0 && WinningConditions.obj.ColorBlockerTexts [indexBlocker].gameObject.GetComponentInParent<targetAnim>().enabled){
					Debug.Log("--- collected piece movement");	
					GameObject go=WinningConditions.obj.ColorBlockerTexts[indexBlocker].gameObject.GetComponentInParent<targetAnim>().gameObject;
					WinningConditions.obj.ColorBlockerTexts [indexBlocker].gameObject.GetComponentInParent<targetAnim>().stopAnimation();
					WinningConditions.obj.ColorBlockerTexts [indexBlocker].gameObject.GetComponentInParent<targetAnim>().enabled=false;
					
					iTween.MoveTo(go, iTween.Hash("y",30,"time",2f,"delay",1f,"islocal",true,"easetype",iTween.EaseType.linear));
				}
				}
			playAudioVisuals (bp);
		}
		return true;
	}
	
	 
	
	
	
	
	public override bool  allowsGravity (BoardPanel bp) {
		return false;
	}


	 
	public override bool  isMatchable (BoardPanel bp) {
		return false;
	}
	 
	public override bool  isSwitchable (BoardPanel bp) {
		return false;
	}
	
	public override bool  isDestructible (BoardPanel bp) {
		return false;
	}

	public override bool  isStealable (BoardPanel bp) {
		return false;
	}
	
	public override bool  isFillable (BoardPanel bp) {
		return false;
	}
	
	public override bool  isSolid (BoardPanel bp) {
		return true;
	}

	public override void  playAudioVisuals (BoardPanel bp) {
				AudioClipManager.Instance.Play (InGameSounds.ColorBlockerBlast);
				// indexBlocker selects the hit animation for this blocker kind.
				bp.master.gm.animScript.doAnim(animType.COLORBLOCKER, bp.master.arrayRef[0], bp.master.arrayRef[1], this.indexBlocker);

	}

}
