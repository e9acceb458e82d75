/// <summary>
/// The loaded level's goals: chocolates by board, colour blockers by board then slot.
/// </summary>
public class LevelVo {
	public int[] ChocolateCount;
	public int[][] ColorBlockerCount;
	public bool FoundChocolateMatch;
}
