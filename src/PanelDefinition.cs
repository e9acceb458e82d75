using UnityEngine;

/// <summary>
/// A panel's rules: how splash hits wear it, and whether the board may drop, match, swap, destroy,
/// steal or fill through it.
/// </summary>
public abstract class PanelDefinition : MonoBehaviour {

	public abstract bool splashDamage (BoardPanel bp);

	public abstract bool allowsGravity (BoardPanel bp);

	public abstract bool isMatchable (BoardPanel bp);

	public abstract bool isSwitchable (BoardPanel bp);

	public abstract bool isDestructible (BoardPanel bp);

	public abstract bool isStealable (BoardPanel bp);

	public abstract bool isFillable (BoardPanel bp);

	public abstract bool isSolid (BoardPanel bp);

	public virtual void onBoardStabilize (BoardPanel bp) {
	}

	public abstract void playAudioVisuals (BoardPanel bp);
}
