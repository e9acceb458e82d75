using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a feature, each scene built as the example builds it.
/// </summary>
public class FeatureTests : SceneTest {

	[Fact]
	public void ParticleFixHoldsSystemsOneFrameThenPlaysThemWithChildren () {
		Splash (Scenes.Board () [0]);
		ParticleSystem[] fx = Find<CFX_ShurikenThreadFix> ().GetComponentsInChildren<ParticleSystem> ();
		Assert.All (fx, p => Assert.False (p.enableEmission || p.isPlaying));
		EngineLoop.Frame ();
		Assert.Equal (2, fx.Count (p => p.enableEmission && p.isPlaying));
	}

	[Fact]
	public void ChocolateBreaksCountsDownFliesToCounterAndSlidesCounterOff () {
		BoardPanel chocolate = Scenes.Board () [0];
		Transform counter = WinningConditions.obj.ChocolateCountText.transform.parent;
		// Fifteen frames call Start everywhere and start the counter's targetAnim pulse, whose
		// linear grow from 1 to 1.1 over 0.5 s leaves it about 6% larger by now. The (1,1,1) check
		// below therefore shows that the scale was put back, not merely left unchanged.
		EngineLoop.Run (0.3f);
		Splash (chocolate);
		Splash (chocolate);
		Assert.Equal (new[] { 0, 0 }, MironoLevelParserXML.currentLevelVo.ChocolateCount);
		Assert.Equal (0, WinningConditions.TotalChocolates);
		Assert.Equal ("0", WinningConditions.obj.ChocolateCountText.text);
		Assert.True (MironoLevelParserXML.currentLevelVo.FoundChocolateMatch);
		// Disabling targetAnim would not stop the pulse on its own, because each iTween is a
		// separate component on the counter. The scale check that follows shows the tweens were
		// removed and the size read in Awake was restored.
		Assert.False (counter.GetComponent<targetAnim> ().enabled);
		Near (new Vector3 (1, 1, 1), counter.localScale);
		Transform piece = counter.FindChild ("ChocolatePanel");
		// After 27 frames the flying piece must sit on the counter's Icon at half scale.
		EngineLoop.Run (0.54f);
		Near (counter.FindChild ("Icon").position, piece.position);
		Near (new Vector3 (0.5f, 0.5f, 1), piece.localScale);
		EngineLoop.Run (3);
		// A destroyed Object converts to false, so this checks that the piece was destroyed and
		// not just hidden.
		Assert.False (piece);
		Assert.Equal (30, counter.localPosition.y);
		Assert.Equal (new[] { "Frozen", "Frozen" }, BoardSounds ());
		Assert.Equal ("ChocolateHit", Find<CFX_ShurikenThreadFix> ().gameObject.name);
	}

	[Theory]
	[InlineData (1, 0)]
	[InlineData (2, 3)]
	[InlineData (3, 4)]
	[InlineData (4, 5)]
	public void ColourBlockerBreaksItsOwnSlot (int panel, int slot) {
		// Board panels 1 to 4 map to blocker slots 0, 3, 4 and 5. Two splashes must empty that one
		// slot while three blockers remain in the other slots.
		BoardPanel blocker = Scenes.Board () [panel];
		Transform counter = WinningConditions.obj.ColorBlockerTexts [slot].transform.parent;
		Splash (blocker);
		Splash (blocker);
		Assert.Equal (0, MironoLevelParserXML.currentLevelVo.ColorBlockerCount [1] [slot]);
		Assert.Equal (0, WinningConditions.TotalColorBlockerCount [slot]);
		Assert.Equal (3, WinningConditions.TotalColorBlockerCount.Sum ());
		Assert.Equal ("0", WinningConditions.obj.ColorBlockerTexts [slot].text);
		Assert.Equal ("BlockerHit" + slot, Find<CFX_ShurikenThreadFix> ().gameObject.name);
		Assert.Equal (new[] { "ColorBlockerBlast", "ColorBlockerBlast" }, BoardSounds ());
		// After 155 frames the emptied slot's counter must have moved to y 30, just as the
		// chocolate counter does.
		EngineLoop.Run (3.1f);
		Assert.Equal (30, counter.localPosition.y);
	}

	[Fact]
	public void DorbedexFollowsAxisAndTouchWithinSevenToEleven () {
		Scenes.Menu ();
		Transform dorbedex = Find<Dorbedex> ().transform;
		// An axis keeps its value across frames until it is changed. So 25 frames at -1 move the
		// dorbedex down to y 6.8, and the axis is zeroed before the touch so that only the touch
		// moves it afterwards.
		EngineLoop.SetAxis ("Vertical", -1);
		EngineLoop.Run (0.5f);
		Assert.Equal (6.8f, dorbedex.position.y, 3);
		EngineLoop.SetAxis ("Vertical", 0);
		// Each Frame clears its touches at the end, so this touch acts on exactly one frame, and
		// its 40-unit upward delta brings y to 9.
		EngineLoop.SetTouch (TouchPhase.Moved, new Vector2 (0, 40));
		EngineLoop.Frame ();
		Assert.Equal (9, dorbedex.position.y, 3);
	}

	[Fact]
	public void MapBuildsThePathAndShowsSavedProgress () {
		Unlocked (5);
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "3213");
		LController lc = Scenes.Map (15);
		LoadThisLevel[] buttons = Program.Buttons (lc);
		Assert.Equal (4, lc.pieces.Count);
		Assert.Equal (0.16f, lc.pieces [2].transform.FindChild ("RightCave").localPosition.y);
		Assert.Equal (Enumerable.Range (1, 16), buttons.Select (b => b.clevel));
		Assert.Equal ("16", buttons [15].transform.FindChild ("Lev_No").GetComponent<exSpriteFont> ().text);
		Assert.Equal (new[] { "50", "75", "100" }, lc.DaillyLevels [0].GetComponentsInChildren<exSpriteFont> ().Where (t => t.gameObject.name == "Coins").Select (t => t.text));
		// The saved stars are padded with zeros to 15 characters while 16 buttons exist, so the
		// 16th button shows 0. The locks give five open levels (o) and eleven locked ones (L).
		Assert.Equal ("321300000000000", PlayerPrefs.GetString (StoreManager.levelstarsStr));
		Assert.Equal ("3213000000000000", string.Concat (buttons.Select (Program.StarsShown)));
		Assert.Equal ("oooooLLLLLLLLLLL", Locks (lc));
		Assert.Equal (20, lc.levelCam.transform.position.x);
		Near (new Vector3 (20, 0, -4), lc.MovingIcon1.transform.position);
	}

	[Fact]
	public void CameraDragScrollsThenGlidesAndIsNoTap () {
		LController lc = Scenes.Map (15);
		// A drag with a first argument of 0 still counts as a tap, so directClick stays true. The
		// -20 drag then moves the camera 1.5 to 1.6 to the right and clears directClick, and over
		// the next 50 frames the camera glides a further 4.2 to 4.4.
		Program.Drag (0, 3);
		Assert.True (LController.directClick);
		float start = lc.levelCam.transform.position.x;
		Program.Drag (-20, 5);
		float dragged = lc.levelCam.transform.position.x;
		Assert.InRange (dragged - start, 1.5f, 1.6f);
		Assert.False (LController.directClick);
		EngineLoop.Run (1);
		Assert.InRange (lc.levelCam.transform.position.x - dragged, 4.2f, 4.4f);
	}

	[Fact]
	public void NextOnHighestLevelWalksMarkerPulsesChecksAchievementsThenOpensTarget () {
		// These flags are static and are set before the map is built, so its Start already sees
		// them; the test then checks the sequence in time windows.
		Unlocked (6);
		LController.isnextClicked = true;
		WinningConditions.Maxlevelplayed = true;
		LController lc = Scenes.Map (15);
		Transform marker = lc.MovingIcon1.transform;
		Transform six = Program.Buttons (lc) [5].transform;
		Near (new Vector3 (20, 0, -4), marker.position);
		// After 80 frames the marker has walked from (20,0,-4) to (25,1,-4), and nothing has been
		// reported yet.
		EngineLoop.Run (1.6f);
		Near (new Vector3 (25, 1, -4), marker.position);
		Assert.Empty (Social.reported);
		// After 21 more frames button six is scaled above 1.2 and level5 has been reported.
		// Social.reported records each reported ID in order.
		EngineLoop.Run (0.42f);
		Assert.True (six.localScale.x > 1.2f);
		Assert.Equal (new[] { "level5" }, Social.reported);
		Assert.False (TargetBoard.obj.Popup.activeSelf);
		// Thirty more frames open the target popup for level 6, set lvlnum and clear
		// Maxlevelplayed.
		EngineLoop.Run (0.6f);
		Assert.True (TargetBoard.obj.Popup.activeSelf);
		Assert.Equal ("Level 6", TargetBoard.obj.LevelText.text);
		Assert.Equal (6, LoadThisLevel.lvlnum);
		Assert.False (WinningConditions.Maxlevelplayed);
	}

	[Fact]
	public void FacebookUnlockRunsOnceWhileTheMarkerShowsThenRefocusesAndUnlocksBoosters () {
		Unlocked (3);
		LController lc = Scenes.Map (15);
		int runs = 0;
		LController.lvlSetup unlock = () => {
			runs++;
			Unlocked (10);
		};
		// The handler counts its calls and unlocks ten levels. It is removed before any assert, so
		// a failing assert cannot leave it on the static event for later tests.
		LController.lvlUnlockSetupEvent += unlock;
		lc.HidePieces ();
		lc.unlockLvlsWithFB = true;
		// Five frames with the pieces hidden give no run, and ten frames after they show give
		// exactly one: the unlock waits for the pieces and does not repeat.
		EngineLoop.Run (0.1f);
		int hiddenRuns = runs;
		lc.ShowPieces ();
		EngineLoop.Run (0.2f);
		LController.lvlUnlockSetupEvent -= unlock;
		Assert.Equal (0, hiddenRuns);
		Assert.Equal (1, runs);
		// The camera must be at x 45 to one decimal place.
		Assert.Equal (45, lc.levelCam.transform.position.x, 1);
		Assert.True (TargetBoard.obj.powerupUnlock);
		Assert.True (PlayerPrefs.HasKey ("ShuffleUnlocked"));
		Assert.False (PlayerPrefs.HasKey ("ExtraMovesUnlocked"));
		// Once the flag is cleared, a further UnlockBoosters call must leave it false.
		TargetBoard.obj.powerupUnlock = false;
		TargetBoard.obj.UnlockBoosters ();
		Assert.False (TargetBoard.obj.powerupUnlock);
	}

	[Fact]
	public void LoggedInMarkerShowsProfilePictureAndStarsSyncWithTheAccount () {
		// LogIn sets FB.IsLoggedIn and makes a fresh ParseUser the CurrentUser before the map is
		// built.
		EngineLoop.LogIn ();
		GameStateManager.UserTexture = new Texture ();
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "32");
		LController lc = Scenes.Map (15);
		Assert.Same (GameStateManager.UserTexture, lc.MovingIcon1.GetComponent<FBFriendLevelSelection> ().ProfilePic.material.mainTexture);
		// The saved "32" is padded to 15 characters and copied to the account.
		Assert.Equal ("320000000000000", ParseUser.CurrentUser.Get<string> (StoreManager.levelstarsStr));
		ParseUser.CurrentUser [StoreManager.levelstarsStr] = "333";
		PlayerPrefs.SetString (StoreManager.levelstarsStr, string.Empty);
		// With the local stars emptied, StarsStringSet must take the account's value "333".
		LController.StarsStringSet ();
		Assert.Equal ("333", PlayerPrefs.GetString (StoreManager.levelstarsStr));
	}

	[Fact]
	public void FailedPageShowsBadgeAnimatesInAndHides () {
		LFAnim lf = Scenes.Failed ();
		// Start runs on this first frame, and after it the free-coins image must be active.
		EngineLoop.Frame ();
		Assert.True (lf.FreeCoinsImage.activeSelf);
		lf.startPageAnimation ();
		EngineLoop.Run (1.5f);
		Near (new Vector3 (0, 3, 0), lf.Board1.transform.localPosition);
		Near (new Vector3 (0, -10.4f, 0), lf.Board2.transform.localPosition);
		Near (new Vector3 (2.8f, 2.8f, 1), lf.Cake.transform.localScale);
		Near (new Vector3 (3.36f, 3.36f, 1), lf.RetryBtn.transform.localScale);
		Near (new Vector3 (2.8f, 2.8f, 1), lf.FbButton.transform.localScale);
		// No frame runs after HidePageAnimation, so these values must be set at once rather than
		// tweened.
		lf.HidePageAnimation ();
		Assert.Equal (-30, lf.Board1.transform.localPosition.x);
		Assert.Equal (0, lf.Cake.transform.localScale.x);
	}

	[Fact]
	public void LevelSelectCharacterBreathesAndBlinks () {
		Scenes.Map (15);
		LS_CharAnim ch = Find<LS_CharAnim> ();
		// After 26 frames the character is squashed to 0.97 in y. Twenty-seven more frames bring
		// it back to 1 and hide Char, which must show again within the next 100 frames.
		EngineLoop.Run (0.52f);
		Assert.Equal (0.97f, ch.transform.localScale.y, 3);
		EngineLoop.Run (0.54f);
		Assert.Equal (1, ch.transform.localScale.y, 2);
		Assert.False (ch.Char.enabled);
		EngineLoop.Run (2);
		Assert.True (ch.Char.enabled);
	}

	[Fact]
	public void LevelSelectGuideIsHappyEveryTenSecondsFinishesAndResets () {
		Scenes.Map (15);
		lvlSelectionCharAnim guide = Find<lvlSelectionCharAnim> ();
		Animator anim = guide.GetComponent<Animator> ();
		// After 55 frames animState is 2. SendMessage calls Finished at once on the guide's
		// behaviours, which resets it to 0, and 500 frames later it is 2 again.
		EngineLoop.Run (1.1f);
		Assert.Equal (2, anim.GetInteger ("animState"));
		guide.gameObject.SendMessage ("Finished");
		Assert.Equal (0, anim.GetInteger ("animState"));
		EngineLoop.Run (10);
		Assert.Equal (2, anim.GetInteger ("animState"));
		guide.resetAnimValues ();
		Assert.Equal (-1, anim.GetInteger ("animState"));
	}

	[Theory]
	[InlineData (0.02f)]
	[InlineData (0.01f)]
	public void BalloonRisesSwaysAndPausesForTheHintAtTheTop (float frameTime) {
		// Both frame lengths must give the same results, so the motion has to follow deltaTime
		// rather than the frame count. Run(1.02f) is 51 frames at 0.02 s and 102 frames at 0.01 s.
		EngineLoop.FrameTime = frameTime;
		Scenes.Complete ();
		Transform balloon = Find<lvlCompleteBalloonAnim> ().transform;
		// This is set after the scene is built but before any frame, so Start, which runs on the
		// first frame, already sees 20.
		balloonMovement.remainingMoves = 20;
		EngineLoop.Run (1.02f);
		Assert.InRange (balloon.localEulerAngles.z, 9, 10);
		Assert.False (balloonMovement.obj.balloonHint.activeSelf);
		EngineLoop.Run (1);
		Assert.True (balloonMovement.obj.balloonHint.activeSelf);
		// With timeScale 0, Frame sets deltaTime to 0 and Time.time stops, so tweens,
		// WaitForSeconds and invokes all hold. The half second below must therefore leave y
		// unchanged.
		Assert.Equal (0, Time.timeScale);
		float y = balloon.localPosition.y;
		Assert.InRange (y, 0, 0.04f);
		EngineLoop.Run (0.5f);
		Assert.Equal (y, balloon.localPosition.y);
	}

	[Fact]
	public void CompleteCharacterIdlesThenIsHappyAndResets () {
		PlayerPrefs.SetInt ("balloonHint", 1);
		Scenes.Complete ();
		Animator anim = lvlCompleteCharAnimController.obj.GetComponent<Animator> ();
		lvlCompleteCharAnimController.obj.showIdle ();
		// Twenty frames after showIdle the state must be 0, ten more must make it 4, and
		// resetAnimValues must set -1 at once.
		EngineLoop.Run (0.4f);
		Assert.Equal (0, anim.GetInteger ("animState"));
		EngineLoop.Run (0.2f);
		Assert.Equal (4, anim.GetInteger ("animState"));
		lvlCompleteCharAnimController.obj.resetAnimValues ();
		Assert.Equal (-1, anim.GetInteger ("animState"));
	}

	[Fact]
	public void MenuBoyDropsInThenBouncesOnFinished () {
		Scenes.Menu ();
		menuBoyAnimController boy = Find<menuBoyAnimController> ();
		Animator anim = boy.GetComponent<Animator> ();
		AudioSource sounds = MainMenu.obj.GetComponent<AudioSource> ();
		Transform bar = jumpbarAnimation.jumpBarObj.transform;
		// After 170 frames the boy is still held at y 8. Forty more frames land him at
		// (-0.36,-1.27,0) with AnimCount 2, and only charFall has played.
		EngineLoop.Run (3.4f);
		Assert.Equal (8, boy.transform.position.y);
		EngineLoop.Run (0.8f);
		Near (new Vector3 (-0.36f, -1.27f, 0), boy.transform.position);
		Assert.Equal (2, anim.GetInteger ("AnimCount"));
		Assert.Equal (new[] { "charFall" }, Played (sounds));
		// Finished starts a bounce: half a second later the boy is above -0.7 and the jump bar is
		// midway through its ScaleFrom, and after another half second both are back in place.
		boy.gameObject.SendMessage ("Finished");
		EngineLoop.Run (0.5f);
		Assert.True (boy.transform.position.y > -0.7f);
		Assert.NotEqual (1, bar.localScale.y);
		EngineLoop.Run (0.5f);
		Near (new Vector3 (-0.36f, -1.27f, 0), boy.transform.position);
		Assert.Equal (1, bar.localScale.y);
		Assert.Equal (new[] { "charFall", "charBounceUp", "charBounceDown" }, Played (sounds));
		boy.resetAnimValues ();
		Assert.Equal (-1, anim.GetInteger ("AnimCount"));
	}

	[Fact]
	public void BobbingItemBobsAroundItsY () {
		Scenes.Menu ();
		Transform bob = Find<moveUpDownAnim> ().transform;
		// Two samples taken a second apart, one between 2.45 and 2.5 and one between 1.5 and 1.55,
		// fix how far and how fast the item bobs around its y.
		EngineLoop.Run (2.02f);
		Assert.InRange (bob.position.y, 2.45f, 2.5f);
		EngineLoop.Run (1);
		Assert.InRange (bob.position.y, 1.5f, 1.55f);
	}
}
