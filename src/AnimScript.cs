using UnityEngine;

public enum animType { CHOCLATEHIT, COLORBLOCKER }

/// <summary>
/// Plays the board's hit effects: a copy of the effect prefab at the cell.
/// </summary>
public class AnimScript : MonoBehaviour {
	public GameObject ChocolateHit;
	// One effect a colour blocker slot.
	public GameObject[] ColorBlockerHits;

	public void doAnim (animType type, int x, int y, int index) {
		GameObject effect = Instantiate (type == animType.COLORBLOCKER ? ColorBlockerHits [index] : ChocolateHit);
		effect.transform.position = JMFUtils.gm.board [x, y].position;
	}
}
