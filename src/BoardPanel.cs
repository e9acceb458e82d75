using UnityEngine;

/// <summary>
/// A panel on a board cell: the hits it has left and the cell it stands on.
/// </summary>
public class BoardPanel : MonoBehaviour {
	public int durability;
	public Board master;
}
