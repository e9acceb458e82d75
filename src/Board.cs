using UnityEngine;

/// <summary>
/// One cell of the board: its manager, its {x, y} in the board array and its world position.
/// </summary>
public class Board {
	public GameManager gm;
	public int[] arrayRef = new int[2];
	public Vector3 position;
}
