/*
 * Runs one scene of the game chosen by the first argument and prints a timestamped line for each
 * thing it checks. Each scene method builds objects through Scenes and advances time through
 * EngineLoop, either as single frames or as timed runs. It feeds mouse, touch or axis input, or
 * sends animation messages by hand, then reads back positions, scales, flags, texts and saved
 * PlayerPrefs. Map, Failed and Complete call EngineLoop.Reset and write PlayerPrefs or statics
 * before building the scene again, so the new objects activate with those values in place. The
 * small helpers read buttons, stars, locks and played clips for the prints.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part for one scene (builds it, runs its frames, gives the input and
/// the animation events) and prints what each part did.
/// </summary>
public static class Program {

	public static int Main (string[] args) {
		// Reset runs before any scene method, as it does again between the rebuilds inside Map,
		// Failed and Complete.
		EngineLoop.Reset ();
		// A missing argument becomes the empty string, which matches no case and falls through to
		// the usage line and exit code 1.
		switch (args.Length > 0 ? args [0] : "") {
		case "board":
			Board ();
			return 0;
		case "map":
			Map ();
			return 0;
		case "menu":
			Menu ();
			return 0;
		case "failed":
			Failed ();
			return 0;
		case "complete":
			Complete ();
			return 0;
		}
		Console.WriteLine ("scenes: board, map, menu, failed, complete");
		return 1;
	}

	static void Say (string what) {
		// Every line is stamped with Time.time to two decimals, so the prints show how far the
		// frame runs have advanced.
		Console.WriteLine ("[{0:F2} s] {1}", Time.time, what);
	}

	static T Find<T> () {
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	static string Played (AudioSource source) {
		// Joins, space-separated, the names of the clips held in the source's played list, in the
		// order the list holds them.
		return string.Join (" ", source.played.Select (c => c.name));
	}

	/// <summary>
	/// A mouse drag of step pixels a frame for the given frames, then the release.
	/// </summary>
	public static void Drag (float step, int frames) {
		// Runs frames + 2 frames. For Drag (-20, 5), x goes 400, 380 and so on down to 300 at i =
		// 5, and only the first frame has the second flag set. At i = 6, x stays at 300 with the
		// last flag set, so the whole drag moves 100 px.
		for (int i = 0; i <= frames + 1; i++) {
			EngineLoop.SetMouse (new Vector3 (400 + step * Math.Min (i, frames), 300, 0), i == 0, i > frames);
			EngineLoop.Frame ();
		}
	}

	public static LoadThisLevel[] Buttons (LController lc) {
		// Collects the buttons of every piece in lc.pieces in list order; daily challenge buttons
		// live in DaillyLevels instead, so index 0 is the first level button.
		return lc.pieces.SelectMany (p => p.GetComponentsInChildren<LoadThisLevel> ()).ToArray ();
	}

	public static int StarsShown (LoadThisLevel button) {
		// Counts the active children among Star1, Star2 and Star3; it needs all three, and
		// Scenes.Piece gives them only to level buttons, not to challenge buttons.
		return Enumerable.Range (1, 3).Count (s => button.transform.FindChild ("Star" + s).gameObject.activeSelf);
	}

	public static bool LockShown (LoadThisLevel button) {
		return button.transform.FindChild ("Lock").gameObject.activeSelf;
	}

	static string Hit (BoardPanel bp) {
		// Applies one splashDamage call, then reports what it left: durability, the goals at index
		// 1, where Scenes.Board puts them, the static totals, and the counter texts, with '-' for
		// a text never set.
		bp.GetComponent<PanelDefinition> ().splashDamage (bp);
		LevelVo vo = MironoLevelParserXML.currentLevelVo;
		return string.Format ("durability {0}; chocolates level {1} total {2} text '{3}'; blockers level {4} total {5} texts {6}",
			bp.durability, vo.ChocolateCount [1], WinningConditions.TotalChocolates, WinningConditions.obj.ChocolateCountText.text,
			string.Join ("", vo.ColorBlockerCount [1]), string.Join ("", WinningConditions.TotalColorBlockerCount),
			string.Join (" ", WinningConditions.obj.ColorBlockerTexts.Select (t => t.text ?? "-")));
	}

	static void Board () {
		BoardPanel[] panels = Scenes.Board ();
		Transform counter = WinningConditions.obj.ChocolateCountText.transform.parent;
		EngineLoop.Run (0.3f);
		Say ("chocolate counter pulsing: scale " + counter.localScale);
		// The flag is set for this single hit only and cleared before the per-panel hits below.
		LolipopAnim.LolyPopInActive = true;
		Say ("hit while the lollipop plays: " + Hit (panels [0]));
		LolipopAnim.LolyPopInActive = false;
		// panels [0] has already taken the hit above, so its hit 1 is its second splashDamage call
		// and its hit 2 its third; every other panel gets two.
		foreach (BoardPanel bp in panels) {
			PanelDefinition pd = bp.GetComponent<PanelDefinition> ();
			Say (string.Format ("{0}: gravity {1}, matchable {2}, switchable {3}, destructible {4}, stealable {5}, fillable {6}, solid {7}",
				pd.GetType ().Name, pd.allowsGravity (bp), pd.isMatchable (bp), pd.isSwitchable (bp), pd.isDestructible (bp),
				pd.isStealable (bp), pd.isFillable (bp), pd.isSolid (bp)));
			Say ("  hit 1: " + Hit (bp));
			if (bp == panels [0]) {
				// The effect carries two particle systems, its own and its Sparks child's, as
				// Scenes.Effect builds it; the same array is read again one Frame later.
				ParticleSystem[] fx = Find<CFX_ShurikenThreadFix> ().GetComponentsInChildren<ParticleSystem> ();
				Say (string.Format ("  hit effect at {0}: emission {1}, playing {2} of {3}", fx [0].transform.position, fx [0].enableEmission, fx.Count (p => p.isPlaying), fx.Length));
				EngineLoop.Frame ();
				Say (string.Format ("  a frame later: emission {0}, playing {1} of {2}", fx [0].enableEmission, fx.Count (p => p.isPlaying), fx.Length));
			}
			Say ("  hit 2: " + Hit (bp));
		}
		Say ("chocolate found: " + MironoLevelParserXML.currentLevelVo.FoundChocolateMatch + ", sounds: " + Played (AudioClipManager.Instance.GetComponent<AudioSource> ()));
		EngineLoop.Run (0.3f);
		// Scenes.Panel names the chocolate panel's object after its type, so the copy under the
		// counter is looked up by that name.
		Transform piece = counter.FindChild ("ChocolatePanel");
		Say ("piece flying to the counter: at " + piece.position + ", scale " + piece.localScale);
		// The copy collectPanel makes is tweened for 0.5 s and destroyed after 0.6 s, so after 0.3
		// s it is mid-flight and after a further 0.4 s the destroyed object tests false.
		EngineLoop.Run (0.4f);
		Say ("piece at the counter removed: " + !piece);
		EngineLoop.Run (2.5f);
		Say (string.Format ("counters at zero slid off: chocolate y {0}, pulse on {1}, scale {2}; blocker counters y {3}", counter.localPosition.y,
			counter.GetComponent<targetAnim> ().enabled, counter.localScale,
			string.Join (" ", WinningConditions.obj.ColorBlockerTexts.Select (t => t.transform.parent.localPosition.y))));
	}

	static void Map () {
		LController lc = Scenes.Map (15);
		// Read before any progress is written, so these values show the map's starting state.
		Say ("fresh install: unlocked count " + PlayerPrefs.GetInt (StoreManager.levelsUnlockedStr) + ", level 1 locked " + LockShown (Buttons (lc) [0]) + ", level 2 locked " + LockShown (Buttons (lc) [1]));

		// Each block below resets, then writes the saved values it tests before Scenes.Map
		// activates the new objects.
		EngineLoop.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 5);
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedDaillyChallenge, 1);
		// One digit per level from level 1. LoadThisLevel.starSetupFun reads the digit at clevel -
		// 1, so level 2 gives '2' - '0' = 2 stars, and a level past the string's end shows none.
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "3213");
		lc = Scenes.Map (15);
		LoadThisLevel[] buttons = Buttons (lc);
		Say ("saved progress: 5 unlocked, stars '3213', 15 levels");
		Say ("pieces: " + string.Join (", ", lc.pieces.Select (p => p.transform.position.x + (p.transform.FindChild ("LeftCave").gameObject.activeSelf ? " left cave" : "") + " right cave y " + p.transform.FindChild ("RightCave").localPosition.y)) + "; MaxVal " + lc.MaxVal);
		Say ("buttons: " + string.Join (" ", buttons.Select (b => b.transform.FindChild ("Lev_No").GetComponent<exSpriteFont> ().text)));
		// Challenge buttons carry Coins and no stars, so StarsShown is not used on them; only
		// their locks are read.
		LoadThisLevel[] challenges = lc.DaillyLevels [0].GetComponentsInChildren<LoadThisLevel> ();
		Say ("daily challenges: " + string.Join (", ", challenges.Select (b => b.transform.FindChild ("Lev_No").GetComponent<exSpriteFont> ().text + " for " + b.transform.FindChild ("Coins").GetComponent<exSpriteFont> ().text + " coins" + (LockShown (b) ? " locked" : ""))));
		Say ("saved stars padded: '" + PlayerPrefs.GetString (StoreManager.levelstarsStr) + "'");
		Say ("stars shown: " + string.Join ("", buttons.Select (StarsShown)) + ", locks: " + string.Join ("", buttons.Select (b => LockShown (b) ? "L" : "o")));
		// With 5 levels unlocked, GSConfig.CheckAchievments would report only level5, the one
		// milestone among 5, 10, 25 and 50 that is reached.
		Say ("camera x " + lc.levelCam.transform.position.x + " on level 5, marker at " + lc.MovingIcon1.transform.position + ", achievements: " + string.Join (" ", Social.reported));

		Animator eyes = Find<LS_CharAnim> ().Char;
		Animator guide = Find<lvlSelectionCharAnim> ().GetComponent<Animator> ();
		EngineLoop.Run (0.5f);
		Say ("character breathes in: scale y " + eyes.transform.localScale.y.ToString ("F3"));
		EngineLoop.Run (0.6f);
		Say ("breathes out: scale y " + eyes.transform.localScale.y.ToString ("F3") + ", eyes closed " + !eyes.enabled + ", guide animState " + guide.GetInteger ("animState"));
		// Finished is sent by hand in place of an animation clip event reaching the guide.
		guide.gameObject.SendMessage ("Finished");
		EngineLoop.Run (2);
		Say ("guide Finished: animState " + guide.GetInteger ("animState") + ", eyes open " + eyes.enabled + ", Instance finds " + lvlSelectionCharAnim.Instance.gameObject.name);
		Find<lvlSelectionCharAnim> ().resetAnimValues ();
		Say ("guide reset: animState " + guide.GetInteger ("animState"));

		float x = lc.levelCam.transform.position.x;
		// Moves 100 px left over five frames, then releases; the camera x is read before and after
		// to show the move.
		Drag (-20, 5);
		Say ("dragged 100 px left: camera x " + x.ToString ("F2") + " -> " + lc.levelCam.transform.position.x.ToString ("F2") + ", directClick " + LController.directClick);
		EngineLoop.Run (1);
		Say ("released, glides to x " + lc.levelCam.transform.position.x.ToString ("F2"));
		// Drag (200, 10) moves 2000 px right and Drag (-300, 30) moves 9000 px left, so the camera
		// x can be compared with MinVal and MaxVal.
		Drag (200, 10);
		Say ("dragged far right: camera x " + lc.levelCam.transform.position.x + " (MinVal " + lc.MinVal + ")");
		Drag (-300, 30);
		Say ("dragged far left: camera x " + lc.levelCam.transform.position.x + " (MaxVal " + lc.MaxVal + ")");

		EngineLoop.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 6);
		// Both statics and the unlocked count of 6 are written before the build, as if Next had
		// been pressed on the highest level played.
		LController.isnextClicked = true;
		WinningConditions.Maxlevelplayed = true;
		lc = Scenes.Map (15);
		Transform marker = lc.MovingIcon1.transform;
		// Index 5 is the sixth level button in piece order.
		Transform six = Buttons (lc) [5].transform;
		Say ("Next on level 5, the highest: marker at " + marker.position);
		EngineLoop.Run (0.8f);
		Say ("marker walking: " + marker.position);
		EngineLoop.Run (0.9f);
		Say ("marker at level 6: " + marker.position + " (button at " + six.position + ")");
		EngineLoop.Run (0.36f);
		Say ("level 6 button pulses: scale " + six.localScale + ", locked " + LockShown (six.GetComponent<LoadThisLevel> ()) + ", achievements: " + string.Join (" ", Social.reported));
		EngineLoop.Run (0.5f);
		Say ("target popup open " + TargetBoard.obj.Popup.activeSelf + ": '" + TargetBoard.obj.LevelText.text + "', marker shown " + lc.MovingIcon1.activeSelf);

		EngineLoop.Reset ();
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 3);
		lc = Scenes.Map (15);
		int runs = 0;
		// The handler counts its calls and raises the unlocked count to 10.
		LController.lvlSetup unlock = () => {
			runs++;
			PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, 10);
		};
		LController.lvlUnlockSetupEvent += unlock;
		lc.unlockLvlsWithFB = true;
		EngineLoop.Run (0.5f);
		// lvlUnlockSetupEvent is static, so the handler is removed after the half second to keep
		// it from running for later maps.
		LController.lvlUnlockSetupEvent -= unlock;
		// With 10 unlocked, TargetBoard.UnlockBoosters would unlock Hammer and Shuffle (levels 6
		// and 10) but not ExtraMoves (15), and only those whose key is not yet set.
		Say ("Facebook unlock: handler ran " + runs + " time(s), camera x " + lc.levelCam.transform.position.x.ToString ("F2") + " on level 10, booster unlocked " + TargetBoard.obj.powerupUnlock + " (Hammer " + PlayerPrefs.HasKey ("HammerUnlocked") + ", Shuffle " + PlayerPrefs.HasKey ("ShuffleUnlocked") + ", ExtraMoves " + PlayerPrefs.HasKey ("ExtraMovesUnlocked") + ")");

		EngineLoop.Reset ();
		EngineLoop.LogIn ();
		// The texture is set before the map is built so the marker can pick it up; its name is
		// what gets printed.
		GameStateManager.UserTexture = new Texture { name = "profile picture" };
		PlayerPrefs.SetString (StoreManager.levelstarsStr, "32");
		lc = Scenes.Map (15);
		Say ("logged in: marker shows the " + lc.MovingIcon1.GetComponent<FBFriendLevelSelection> ().ProfilePic.material.mainTexture.name + ", first sync uploaded '" + Parse.ParseUser.CurrentUser.Get<string> (StoreManager.levelstarsStr) + "'");
		// 15 digits, one for each level of this 15-level map.
		Parse.ParseUser.CurrentUser [StoreManager.levelstarsStr] = "333333000000000";
		// The local string is cleared first, so the value printed next shows what the sync wrote.
		PlayerPrefs.SetString (StoreManager.levelstarsStr, string.Empty);
		LController.StarsStringSet ();
		Say ("account holds '333333000000000'; a later sync loads it: '" + PlayerPrefs.GetString (StoreManager.levelstarsStr) + "'");
	}

	static void Menu () {
		Scenes.Menu ();
		Transform boy = Find<menuBoyAnimController> ().transform;
		Animator boyAnim = boy.GetComponent<Animator> ();
		AudioSource sounds = MainMenu.obj.GetComponent<AudioSource> ();
		Transform bar = jumpbarAnimation.jumpBarObj.transform;
		Transform bob = Find<moveUpDownAnim> ().transform;
		Transform dorbedex = Find<Dorbedex> ().transform;
		// Vertical is held at 1 for two seconds, then at 0 for one second, so Dorbedex under the
		// axis and the free-running bobbing item are sampled side by side.
		EngineLoop.SetAxis ("Vertical", 1);
		EngineLoop.Run (2);
		Say ("bobbing item up at y " + bob.position.y.ToString ("F2") + "; Dorbedex held up by the axis at y " + dorbedex.position.y.ToString ("F2"));
		EngineLoop.SetAxis ("Vertical", 0);
		EngineLoop.Run (1);
		Say ("bobbing item down at y " + bob.position.y.ToString ("F2") + "; Dorbedex at y " + dorbedex.position.y.ToString ("F2"));
		// One Moved touch with a 40 px downward delta, applied for a single frame.
		EngineLoop.SetTouch (TouchPhase.Moved, new Vector2 (0, -40));
		EngineLoop.Frame ();
		Say ("touch dragged 40 px down: Dorbedex at y " + dorbedex.position.y.ToString ("F2"));
		EngineLoop.Run (0.38f);
		Say ("menu boy waits at " + boy.position + ", sounds '" + Played (sounds) + "'");
		EngineLoop.Run (0.8f);
		Say ("menu boy dropped in to " + boy.position + ", AnimCount " + boyAnim.GetInteger ("AnimCount") + ", sounds '" + Played (sounds) + "'");
		// Sent by hand in place of the clip's animation event.
		boy.gameObject.SendMessage ("Finished");
		EngineLoop.Run (0.5f);
		Say ("Finished (clip event) + 0.5 s: boy bounced to " + boy.position + ", jump bar scale " + bar.localScale);
		EngineLoop.Run (0.5f);
		Say ("+ 1 s: boy back at " + boy.position + ", jump bar scale " + bar.localScale + ", sounds '" + Played (sounds) + "'");
		boy.GetComponent<menuBoyAnimController> ().resetAnimValues ();
		Say ("reset: AnimCount " + boyAnim.GetInteger ("AnimCount"));
		// The item is deactivated and its y sampled at once, so a later y equal to it shows the
		// movement has stopped.
		bob.gameObject.SetActive (false);
		float y = bob.position.y;
		EngineLoop.Run (2);
		Say ("bobbing item disabled at y " + y.ToString ("F2") + ", two seconds later y " + bob.position.y.ToString ("F2"));
	}

	static string Page (LFAnim lf) {
		return string.Format ("Board1 {0}, Board2 {1}, Cake {2}, Retry {3}, Fb {4}", lf.Board1.transform.localPosition, lf.Board2.transform.localPosition,
			lf.Cake.transform.localScale, lf.RetryBtn.transform.localScale, lf.FbButton.transform.localScale);
	}

	static void Failed () {
		LFAnim lf = Scenes.Failed ();
		EngineLoop.Frame ();
		// The badge is read one frame after building, here and again after FBLoginForFirstTime is
		// set to 1 before a rebuild, so the two results can be compared.
		Say ("before the first Facebook login: free-coins badge " + lf.FreeCoinsImage.activeSelf + "; hidden " + Page (lf));
		lf.startPageAnimation ();
		EngineLoop.Run (0.4f);
		Say ("sliding in: " + Page (lf));
		EngineLoop.Run (1.2f);
		Say ("shown: " + Page (lf));
		// Read right after the call, without a frame, so the print shows what HidePageAnimation
		// sets immediately.
		lf.HidePageAnimation ();
		Say ("hidden again: " + Page (lf));
		EngineLoop.Reset ();
		PlayerPrefs.SetInt ("FBLoginForFirstTime", 1);
		lf = Scenes.Failed ();
		EngineLoop.Frame ();
		Say ("after the first Facebook login: free-coins badge " + lf.FreeCoinsImage.activeSelf);
	}

	static void Complete () {
		Scenes.Complete ();
		Transform balloon = Find<lvlCompleteBalloonAnim> ().transform;
		foreach (int moves in new[] { 0, 3, 10, 20 }) {
			// remainingMoves is static. Each value is set, the y is recorded, one frame runs, and
			// the rise divided by FrameTime gives units a second; for example, 0.1 over a 0.05 s
			// frame prints 2.00.
			balloonMovement.remainingMoves = moves;
			float y = balloon.localPosition.y;
			EngineLoop.Frame ();
			Say (moves + " moves left: the balloon rises " + ((balloon.localPosition.y - y) / EngineLoop.FrameTime).ToString ("F2") + " a second");
		}
		// Back to 0 moves before the one-second run; Scenes.Complete starts the balloon at y -3.
		balloonMovement.remainingMoves = 0;
		EngineLoop.Run (1);
		Say ("sways to z " + balloon.localEulerAngles.z + "; reached y " + balloon.localPosition.y.ToString ("F2") + ": hint shown " + balloonMovement.obj.balloonHint.activeSelf + ", timeScale " + Time.timeScale);
		EngineLoop.Run (0.5f);
		Say ("paused: balloon still at y " + balloon.localPosition.y.ToString ("F2"));

		EngineLoop.Reset ();
		// balloonHint is set to 1 before the rebuild, so this pass checks the balloon crossing y 0
		// without the hint pause.
		PlayerPrefs.SetInt ("balloonHint", 1);
		Scenes.Complete ();
		balloon = Find<lvlCompleteBalloonAnim> ().transform;
		// showIdle and then resetAnimValues are called directly, and animState is read after each.
		lvlCompleteCharAnimController.obj.showIdle ();
		Animator character = lvlCompleteCharAnimController.obj.GetComponent<Animator> ();
		Say ("hint already seen; character idle: animState " + character.GetInteger ("animState"));
		EngineLoop.Run (1);
		Say ("balloon passed y 0 to " + balloon.localPosition.y.ToString ("F2") + " without a pause (timeScale " + Time.timeScale + "); character happy: animState " + character.GetInteger ("animState"));
		lvlCompleteCharAnimController.obj.resetAnimValues ();
		Say ("character reset: animState " + character.GetInteger ("animState"));
	}
}
