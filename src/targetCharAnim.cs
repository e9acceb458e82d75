using UnityEngine;

// The character beside the level target; lvlSelectionCharAnim.Instance finds it.
public class targetCharAnim : MonoBehaviour {
}
