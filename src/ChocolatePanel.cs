/*
 * Panel behavior for a chocolate cell: solid, and never moved by gravity, matched, swapped,
 * destroyed or stolen. Each splash hit while the lollipop animation is inactive lowers the cell's
 * durability. Once durability is below zero and the active board still counts chocolates, the
 * level and global counts drop, the goal text updates, and a coroutine on the game manager flies
 * the cell to the goal icon.
 */
using UnityEngine;

[AddComponentMenu("JMF/Panels/ChocolatePanel")]
public class ChocolatePanel : PanelDefinition  {

	
	public ChocolatePanel (){
		

	}
	
	/// <summary>
	/// Used only to host the collect coroutine.
	/// </summary>
	private static GameManager gm{
		get{
			return JMFUtils.gm;
		}
	}

	public override bool  splashDamage (BoardPanel bp) {
		// Durability 0 becomes -1 on the first hit and is counted; durability 1 needs a second
		// hit. Sound and animation play on every hit that passes this check, counted or not.
		if (!LolipopAnim.LolyPopInActive) {
			bp.durability--;
			// The board entry is read at ActiveBoard + 1, so board 0 uses entry 1; once it is 0,
			// broken cells change no count.
			if (MironoLevelParserXML.currentLevelVo.ChocolateCount[MultiGameManager.ActiveBoard + 1] > 0 && bp.durability < 0) {
				MironoLevelParserXML.currentLevelVo.ChocolateCount[MultiGameManager.ActiveBoard + 1]--;
				WinningConditions.TotalChocolates--;
				MironoLevelParserXML.currentLevelVo.FoundChocolateMatch = true;
				WinningConditions.obj.ChocolateCountText.text = WinningConditions.TotalChocolates.ToString ();
				
				gm.StartCoroutine(WinningConditions.obj.collectPanel(bp, WinningConditions.obj.ChocolateRef[0].transform.position, WinningConditions.obj.ChocolateRef[0].transform.localScale, WinningConditions.obj.ChocolateRef[0].transform.parent ));
				// targetAnim is disabled below, so a later hit at zero does not repeat the stop
				// and upward tween.
				if(WinningConditions.TotalChocolates <= 0 && WinningConditions.obj.ChocolateCountText.gameObject.GetComponentInParent<targetAnim>().enabled)
				{
					Debug.Log("chocolate collected and move to top");
					GameObject go = WinningConditions.obj.ChocolateCountText.gameObject.GetComponentInParent<targetAnim>().gameObject;
					WinningConditions.obj.ChocolateCountText.gameObject.GetComponentInParent<targetAnim>().stopAnimation();
					WinningConditions.obj.ChocolateCountText.gameObject.GetComponentInParent<targetAnim>().enabled = false;
					iTween.MoveTo(go, iTween.Hash("y", 30, "time", 2f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.linear));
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
	
	/// <summary>
	/// Unlike the color blockers, this panel reports that it can be filled.
	/// </summary>
	public override bool  isFillable (BoardPanel bp) {
		return true;
	}
	
	public override bool  isSolid (BoardPanel bp) {
		return true;
	}
	
	public override void  onBoardStabilize (BoardPanel bp) {

	}
	
	public override void  playAudioVisuals (BoardPanel bp) {
		AudioClipManager.Instance.Play (InGameSounds.Frozen);
			bp.master.gm.animScript.doAnim(animType.CHOCLATEHIT,bp.master.arrayRef[0],bp.master.arrayRef[1],-1);
	}
}
