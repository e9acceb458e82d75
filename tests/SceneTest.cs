/*
 * Base class for the scene tests: its constructor resets the engine and the game's static flags,
 * and its helpers find objects, apply splash hits, read played clips, compare positions and read
 * map locks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine and the game's flags as a new session has them.
/// </summary>
public abstract class SceneTest {

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from this reset state.
	/// </summary>
	protected SceneTest () {
		EngineLoop.Reset ();
		LolipopAnim.LolyPopInActive = false;
		WinningConditions.Maxlevelplayed = false;
		LController.isnextClicked = false;
		LController.directClick = true;
		balloonMovement.remainingMoves = 0;
	}

	protected static T Find<T> () {
		return Object.FindObjectOfType<T> ();
	}

	protected static void Splash (BoardPanel bp) {
		// Fails the test unless splashDamage returns true.
		Assert.True (bp.GetComponent<PanelDefinition> ().splashDamage (bp));
	}

	protected static string[] Played (AudioSource source) {
		// Names of the clips the source has played, in order.
		return source.played.Select (c => c.name).ToArray ();
	}

	protected static string[] BoardSounds () {
		return Played (AudioClipManager.Instance.GetComponent<AudioSource> ());
	}

	protected static void Near (Vector3 expected, Vector3 actual) {
		// Each axis is compared to 2 decimal places.
		Assert.Equal (expected.x, actual.x, 2);
		Assert.Equal (expected.y, actual.y, 2);
		Assert.Equal (expected.z, actual.z, 2);
	}

	protected static string Locks (LController lc) {
		// One character per map button, in the order Program.Buttons gives them: "L" where a lock
		// shows, "o" where none does.
		return string.Concat (Program.Buttons (lc).Select (b => Program.LockShown (b) ? "L" : "o"));
	}

	protected static void Unlocked (int count) {
		PlayerPrefs.SetInt (StoreManager.levelsUnlockedStr, count);
	}
}
