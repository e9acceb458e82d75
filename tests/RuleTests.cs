/*
 * Checks game rules against built scenes: board panel capabilities, splash hits on chocolate
 * panels and the level's chocolate counts, the saved stars string, map locks and camera limits,
 * and the popups and animations on the level screens. Each test builds its scene through Scenes,
 * sets static game state or PlayerPrefs first, advances time with EngineLoop, and then reads
 * component fields, static counters, positions and played sounds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and branches the features rest on.
/// </summary>
public class RuleTests : SceneTest {

	[Fact]
	public void PanelsAnswerTheirRules () {
		foreach (BoardPanel bp in Scenes.Board ()) {
			PanelDefinition pd = bp.GetComponent<PanelDefinition> ();
			// No board panel allows gravity or can be matched, switched, destroyed or stolen, and
			// every one reports itself solid.
			Assert.False (pd.allowsGravity (bp) || pd.isMatchable (bp) || pd.isSwitchable (bp) || pd.isDestructible (bp) || pd.isStealable (bp));
			Assert.True (pd.isSolid (bp));
			// Only ChocolatePanel definitions report fillable.
			Assert.Equal (pd is ChocolatePanel, pd.isFillable (bp));
		}
	}

	[Fact]
	public void HitWhileTheLollipopPlaysChangesNothing () {
		BoardPanel[] panels = Scenes.Board ();
		// With this flag set, every splash must still return true but leave durability, the
		// chocolate total, board sounds and effects untouched.
		LolipopAnim.LolyPopInActive = true;
		foreach (BoardPanel bp in panels)
			Splash (bp);
		Assert.All (panels, bp => Assert.Equal (1, bp.durability));
		Assert.Equal (1, WinningConditions.TotalChocolates);
		Assert.Empty (BoardSounds ());
		Assert.Null (Find<CFX_ShurikenThreadFix> ());
	}

	[Fact]
	public void PanelAtZeroBreaksOnTheNextHitAndAZeroLevelCountStays () {
		// At durability 0 the first splash breaks the chocolate and drops the total from 1 to 0; a
		// second splash on it keeps both the total and the level's count at 0.
		BoardPanel chocolate = Scenes.Board () [0];
		chocolate.durability = 0;
		Splash (chocolate);
		Assert.Equal (0, WinningConditions.TotalChocolates);
		Splash (chocolate);
		Assert.Equal (0, MironoLevelParserXML.currentLevelVo.ChocolateCount [1]);
		Assert.Equal (0, WinningConditions.TotalChocolates);
	}

	[Fact]
	public void CounterSlidesOffOnlyOnce () {
		BoardPanel chocolate = Scenes.Board () [0];
		Transform counter = WinningConditions.obj.ChocolateCountText.transform.parent;
		// A level count of 2 lets both splashes break the same panel.
		MironoLevelParserXML.currentLevelVo.ChocolateCount [1] = 2;
		chocolate.durability = 0;
		Splash (chocolate);
		EngineLoop.Run (3.1f);
		// After the first break the counter has slid to y 30.
		Assert.Equal (30, counter.localPosition.y);
		// Moving it to y 8 shows whether the second break, which takes the total to -1, slides it
		// again.
		counter.localPosition = new Vector3 (6, 8, 0);
		Splash (chocolate);
		EngineLoop.Run (3.1f);
		Assert.Equal (-1, WinningConditions.TotalChocolates);
		Assert.Equal (8, counter.localPosition.y);
	}

	[Fact]
	public void StarsStringIsPaddedWhenShortAndKeptWhenLonger () {
		LController.totallevels = 4;
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "31");
		LController.StarsStringSet ();
		// With 4 levels, "31" is padded with '0' to "3100"; a longer string is saved unchanged.
		Assert.Equal ("3100", PlayerPrefs.GetString (StoreManager.levelstarsStr));
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "312231");
		LController.StarsStringSet ();
		Assert.Equal ("312231", PlayerPrefs.GetString (StoreManager.levelstarsStr));
	}

	[Fact]
	public void FreshInstallOpensLevelOne () {
		LController lc = Scenes.Map (15);
		// Sixteen buttons, with only the first shown open.
		Assert.Equal ("oLLLLLLLLLLLLLLL", Locks (lc));
		Assert.Equal (0, lc.levelCam.transform.position.x);
		Near (new Vector3 (0, 0, -4), lc.MovingIcon1.transform.position);
	}

	[Fact]
	public void CameraIsHeldBetweenMinAndMax () {
		LController lc = Scenes.Map (15);
		Program.Drag (200, 10);
		Assert.Equal (lc.MinVal, lc.levelCam.transform.position.x);
		Program.Drag (-300, 30);
		// Dragging 200 then -300 holds x at MinVal and then at MaxVal, which is 68.
		Assert.Equal (68, lc.MaxVal);
		Assert.Equal (lc.MaxVal, lc.levelCam.transform.position.x);
	}

	[Fact]
	public void TargetPopupWaitsWhileABoosterUnlockShows () {
		Unlocked (6);
		LController.isnextClicked = true;
		WinningConditions.Maxlevelplayed = true;
		Scenes.Map (15);
		// While powerupUnlock is set, the target popup stays hidden after 3 seconds and
		// Maxlevelplayed stays true.
		TargetBoard.obj.powerupUnlock = true;
		EngineLoop.Run (3);
		Assert.False (TargetBoard.obj.Popup.activeSelf);
		Assert.True (WinningConditions.Maxlevelplayed);
	}

	[Fact]
	public void BalloonSpeedFollowsTheMovesLeftBands () {
		PlayerPrefs.SetInt ("balloonHint", 1);
		Scenes.Complete ();
		Transform balloon = Find<lvlCompleteBalloonAnim> ().transform;
		EngineLoop.Frame ();
		// Speed is the y change in one frame divided by FrameTime, to 3 decimals: 0 moves gives
		// 7.2, 4 gives 4.2, 5 and 14 give 3.3, and 15 gives 2.4.
		int[] moves = { 0, 4, 5, 14, 15 };
		float[] speeds = { 7.2f, 4.2f, 3.3f, 3.3f, 2.4f };
		for (int i = 0; i < moves.Length; i++) {
			balloonMovement.remainingMoves = moves [i];
			float y = balloon.localPosition.y;
			EngineLoop.Frame ();
			Assert.Equal (speeds [i], (balloon.localPosition.y - y) / EngineLoop.FrameTime, 3);
		}
	}

	[Fact]
	public void BalloonHintDoesNotPauseOnceSeen () {
		// With the hint marked as seen, it stays hidden after a second and timeScale stays 1.
		PlayerPrefs.SetInt ("balloonHint", 1);
		Scenes.Complete ();
		EngineLoop.Run (1);
		Assert.False (balloonMovement.obj.balloonHint.activeSelf);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FreeCoinsBadgeHidesAfterTheFirstFacebookLogin () {
		PlayerPrefs.SetInt ("FBLoginForFirstTime", 1);
		LFAnim lf = Scenes.Failed ();
		EngineLoop.Frame ();
		Assert.False (lf.FreeCoinsImage.activeSelf);
	}

	[Fact]
	public void BobbingStopsOnDisable () {
		Scenes.Menu ();
		GameObject item = Find<moveUpDownAnim> ().gameObject;
		EngineLoop.Run (1.5f);
		// Once the item is disabled, its y must not change over the next 2 seconds.
		item.SetActive (false);
		float y = item.transform.position.y;
		EngineLoop.Run (2);
		Assert.Equal (y, item.transform.position.y);
	}
}
