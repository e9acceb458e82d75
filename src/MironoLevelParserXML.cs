/*
 * Keeps the loaded level's goals and number in static fields.
 */
using UnityEngine;

public class MironoLevelParserXML : MonoBehaviour {
	public static LevelVo currentLevelVo;
	public static int currentLevel;
}
