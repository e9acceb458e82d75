/*
 * Builds each scene's objects in code, the way a scene file would load them. Make creates root
 * objects inactive and children active, so a whole tree stays dormant until Activate switches on
 * its roots, after every field has been set. Objects under a Prefabs holder are never activated
 * and serve only as templates. Static values that the scene's code reads, such as level goals,
 * totals and the level count, are written before activation. Each public builder returns or leaves
 * behind what Program needs to drive and read the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects as the scene file would: inactive, fields set, then activated.
/// Prefabs stay under an inactive holder.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Only a root (null parent) is deactivated; a child stays active and follows its root's state.
	/// The parent is assigned before localPosition, so at is relative to the parent, or to the
	/// world for a root.
	/// </summary>
	public static GameObject Make (string name, Transform parent = null, Vector3 at = new Vector3 ()) {
		GameObject go = new GameObject (name);
		if (parent == null)
			go.SetActive (false);
		go.transform.parent = parent;
		go.transform.localPosition = at;
		return go;
	}

	static void Activate (params GameObject[] roots) {
		// Roots are switched on in argument order, so within one call an earlier root is active
		// before a later one.
		foreach (GameObject go in roots)
			go.SetActive (true);
	}

	static AudioClip[] Clips (params string[] names) {
		return names.Select (n => new AudioClip { name = n }).ToArray ();
	}

	/// <summary>
	/// A board of five cells holding a chocolate panel and the blockers One, Four, Five and Six,
	/// each of durability 1, with the level's goals of one each.
	/// </summary>
	public static BoardPanel[] Board () {
		// Prefabs is never activated, so the hit effects under it stay inactive templates.
		GameObject prefabs = Make ("Prefabs");
		GameObject game = Make ("GameManager");
		GameManager gm = game.AddComponent<GameManager> ();
		gm.animScript = game.AddComponent<AnimScript> ();
		gm.animScript.ChocolateHit = Effect (prefabs, "ChocolateHit");
		// Six blocker effects, one for each colour blocker slot, indexed like the blocker counts.
		gm.animScript.ColorBlockerHits = Enumerable.Range (0, 6).Select (i => Effect (prefabs, "BlockerHit" + i)).ToArray ();
		game.AddComponent<AudioSource> ();
		game.AddComponent<AudioClipManager> ().clips = Clips ("Frozen", "ColorBlockerBlast");
		// One row of five cells at x 0 to 4; each cell's arrayRef holds its x and y index.
		gm.board = new Board[5, 1];
		for (int x = 0; x < 5; x++)
			gm.board [x, 0] = new Board { gm = gm, arrayRef = new[] { x, 0 }, position = new Vector3 (x, 0, 0) };

		GameObject goals = Make ("Goals");
		WinningConditions wc = goals.AddComponent<WinningConditions> ();
		// The counter x matches the slot: blocker counters sit at x 0 to 5, the chocolate counter
		// after them at x 6, all at y 8.
		wc.ChocolateCountText = Counter (goals, "ChocolateCounter", 6);
		wc.ChocolateRef = new[] { wc.ChocolateCountText.transform.parent.FindChild ("Icon").gameObject };
		wc.ColorBlockerTexts = Enumerable.Range (0, 6).Select (i => Counter (goals, "BlockerCounter" + i, i)).ToArray ();
		// Index 0 of each goal array is all zeros and index 1 holds the goals. The blocker goals
		// have ones at slots 0, 3, 4 and 5, four goals for the four blocker panels below, and the
		// static totals repeat the same numbers.
		MironoLevelParserXML.currentLevelVo = new LevelVo { ChocolateCount = new[] { 0, 1 }, ColorBlockerCount = new[] { new int[6], new[] { 1, 0, 0, 1, 1, 1 } } };
		WinningConditions.TotalChocolates = 1;
		WinningConditions.TotalColorBlockerCount = new[] { 1, 0, 0, 1, 1, 1 };

		GameObject cells = Make ("Board");
		BoardPanel[] panels = {
			Panel<ChocolatePanel> (cells, gm.board [0, 0]), Panel<ColorBlockerOne> (cells, gm.board [1, 0]),
			Panel<ColorBlockerFour> (cells, gm.board [2, 0]), Panel<ColorBlockerFive> (cells, gm.board [3, 0]),
			Panel<ColorBlockerSix> (cells, gm.board [4, 0])
		};
		// Only these three roots are activated; Prefabs stays off.
		Activate (game, goals, cells);
		return panels;
	}

	static GameObject Effect (GameObject holder, string name) {
		GameObject fx = Make (name, holder.transform);
		fx.AddComponent<CFX_ShurikenThreadFix> ();
		// Two particle systems per effect: one on the root and one on its Sparks child.
		fx.AddComponent<ParticleSystem> ();
		Make ("Sparks", fx.transform).AddComponent<ParticleSystem> ();
		return fx;
	}

	static TextMesh Counter (GameObject goals, string name, float x) {
		GameObject counter = Make (name, goals.transform, new Vector3 (x, 8, 0));
		counter.AddComponent<targetAnim> ();
		Make ("Icon", counter.transform, new Vector3 (-0.5f, 0, 0)).transform.localScale = new Vector3 (0.5f, 0.5f, 1);
		// The returned TextMesh sits on the Text child, so its transform's parent is the counter
		// object that carries targetAnim and Icon.
		return Make ("Text", counter.transform).AddComponent<TextMesh> ();
	}

	static BoardPanel Panel<T> (GameObject cells, Board cell) where T : PanelDefinition, new() {
		// The object is named after the panel type, for example "ChocolatePanel", and placed at
		// its cell's position.
		GameObject go = Make (typeof (T).Name, cells.transform, cell.position);
		go.AddComponent<T> ();
		BoardPanel bp = go.AddComponent<BoardPanel> ();
		// Every panel starts at durability 1, the value Program's hit reports start from.
		bp.durability = 1;
		bp.master = cell;
		return bp;
	}

	/// <summary>
	/// The level map: a first piece and two theme prefabs of four buttons each, three daily
	/// challenges, the marker, the target popup and the characters. The level count is set here,
	/// as the game's start sets it before the map loads.
	/// </summary>
	public static LController Map (int totalLevels) {
		GameObject prefabs = Make ("Prefabs");
		GameObject slider = Make ("Slider");
		slider.AddComponent<SliderControlHorizontal> ();
		GameObject account = Make ("Account");
		account.AddComponent<InitializeParseUser> ();
		GameObject target = Make ("TargetBoard");
		TargetBoard tb = target.AddComponent<TargetBoard> ();
		tb.Popup = Make ("Popup", target.transform);
		// Children are created active, so the popup is switched off here to start hidden.
		tb.Popup.SetActive (false);
		tb.LevelText = tb.Popup.AddComponent<TextMesh> ();
		GameObject marker = Make ("MovingIcon");
		marker.AddComponent<FBFriendLevelSelection> ().ProfilePic = Make ("ProfilePic", marker.transform).AddComponent<Renderer> ();
		GameObject chars = Make ("Characters");
		GameObject breathing = Make ("LS_Char", chars.transform, new Vector3 (2, 0, 0));
		breathing.AddComponent<LS_CharAnim> ().Char = breathing.AddComponent<Animator> ();
		GameObject guide = Make ("Guide", chars.transform);
		guide.AddComponent<Animator> ();
		guide.AddComponent<lvlSelectionCharAnim> ();
		guide.AddComponent<targetCharAnim> ();

		GameObject map = Make ("Map");
		LController lc = map.AddComponent<LController> ();
		// The camera is a root, made inactive by Make, so it must be listed in Activate.
		lc.levelCam = Make ("LevelCam", null, new Vector3 (0, 0, -10));
		lc.MovingIcon1 = marker;
		lc.pieces = new List<GameObject> { Piece (null, "Piece0", false) };
		// The two theme pieces sit under the inactive Prefabs holder as templates; only Piece0 and
		// the daily challenges are activated.
		lc.Themes = new[] { Piece (prefabs.transform, "ThemeA", false), Piece (prefabs.transform, "ThemeB", false) };
		lc.DaillyLevels = new[] { Piece (null, "DailyChallenges", true) };
		lc.PathStartVal = 20;
		lc.PathDistance = 20;
		LController.totallevels = totalLevels;
		// map goes last, after the objects whose Awake sets SliderControlHorizontal.mee,
		// InitializeParseUser.mee and TargetBoard.obj.
		Activate (slider, account, target, lc.levelCam, lc.pieces [0], lc.DaillyLevels [0], chars, map);
		return lc;
	}

	static GameObject Piece (Transform parent, string name, bool challenges) {
		GameObject piece = Make (name, parent);
		// A level piece gets four buttons at x 0, 5, 10 and 15, with y alternating 0 and 1; the
		// challenge piece gets three buttons at y -5.
		for (int i = 0; i < (challenges ? 3 : 4); i++) {
			GameObject button = Make ("Button", piece.transform, new Vector3 (i * 5, challenges ? -5 : i % 2, 0));
			button.AddComponent<LoadThisLevel> ();
			Make ("Lev_No", button.transform).AddComponent<exSpriteFont> ();
			Make ("Lock", button.transform);
			if (challenges)
				Make ("Coins", button.transform).AddComponent<exSpriteFont> ();
			// The !challenges test in the loop condition gives challenge buttons no stars; they
			// carry Coins instead.
			for (int s = 1; s <= 3 && !challenges; s++)
				Make ("Star" + s, button.transform);
		}
		Make ("LeftCave", piece.transform);
		Make ("RightCave", piece.transform);
		return piece;
	}

	/// <summary>
	/// The main menu with its sounds and loading background, the menu boy above the screen, the
	/// jump bar, a bobbing item and Dorbedex at y 9.
	/// </summary>
	public static void Menu () {
		GameObject menu = Make ("MainMenu");
		menu.AddComponent<AudioSource> ();
		MainMenu mm = menu.AddComponent<MainMenu> ();
		mm.titleSounds = Clips ("charFall", "charBounceUp", "charBounceDown");
		mm.LoadingBG = Make ("LoadingBG", menu.transform).AddComponent<Renderer> ();
		mm.LoadingBG.enabled = false;
		GameObject jumpBar = Make ("JumpBar");
		jumpBar.AddComponent<jumpbarAnimation> ();
		// The boy starts at y 8, Dorbedex at y 9 and the bobbing item at (3, 2), moving with
		// timeValue 1 and moveDiff 0.5.
		GameObject boy = Make ("MenuBoy", null, new Vector3 (-0.36f, 8, 0));
		boy.AddComponent<Animator> ();
		boy.AddComponent<menuBoyAnimController> ();
		GameObject item = Make ("Bobbing", null, new Vector3 (3, 2, 0));
		moveUpDownAnim bob = item.AddComponent<moveUpDownAnim> ();
		bob.timeValue = 1;
		bob.moveDiff = 0.5f;
		GameObject dorbedex = Make ("Dorbedex", null, new Vector3 (0, 9, 0));
		dorbedex.AddComponent<Dorbedex> ();
		Activate (menu, jumpBar, boy, item, dorbedex);
	}

	/// <summary>
	/// The level-failed page with its boards, cake, buttons and free-coins badge.
	/// </summary>
	public static LFAnim Failed () {
		GameObject page = Make ("LevelFailed");
		LFAnim lf = page.AddComponent<LFAnim> ();
		lf.FreeCoinsImage = Make ("FreeCoins", page.transform);
		lf.Board1 = Make ("Board1", page.transform, new Vector3 (0, 3, 0));
		lf.Board2 = Make ("Board2", page.transform, new Vector3 (0, -2, 0));
		lf.Cake = Make ("Cake", page.transform);
		lf.RetryBtn = Make ("RetryBtn", page.transform);
		lf.FbButton = Make ("FbButton", page.transform);
		Activate (page);
		return lf;
	}

	/// <summary>
	/// The level-complete page: a balloon starting at y -3, balloonMovement with its hint, and the character.
	/// </summary>
	public static void Complete () {
		GameObject moves = Make ("BalloonMovement");
		GameObject hint = Make ("BalloonHint", moves.transform);
		// The hint is a child and so is created active; it is switched off to start hidden.
		hint.SetActive (false);
		moves.AddComponent<balloonMovement> ().balloonHint = hint;
		// The balloon starts at y -3, below the y 0 crossing that Program checks.
		GameObject balloon = Make ("Balloon", null, new Vector3 (0, -3, 0));
		balloon.AddComponent<lvlCompleteBalloonAnim> ();
		GameObject character = Make ("Character");
		character.AddComponent<Animator> ();
		character.AddComponent<lvlCompleteCharAnimController> ();
		Activate (moves, balloon, character);
	}
}
