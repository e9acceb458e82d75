/*
 * Holds the board's cell grid, indexed [x, y], and the effect player.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public AnimScript animScript;
	public Board[,] board;
}
