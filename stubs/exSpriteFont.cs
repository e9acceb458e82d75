// Stand-in for the ex2D sprite font renderer (exSpriteFont): holds the text; Commit draws nothing.
using UnityEngine;

public class exSpriteFont : Component
{
	public string text;

	public void Commit () { }
}
