using UnityEngine;
using System.IO;

/// <summary>
/// The player's choices for the game, and what the player has earned. Save adds this round's EXP
/// to the total kept in saveFile, so it outlives the run.
/// </summary>
public class DataBase : MonoBehaviour {

	public static DataBase dataBaseScript;
	public static string Commander = "";
	public static string playerName = "Player";
	// Preset index, as RulesMenu.Preset.
	public int gameMode;
	public int gameDifficulty;
	public int gameMap;
	// 0 English, 1 Chinese.
	public int language;
	public bool soloMode;
	public bool showFps;
	public int graphicsLevel;
	public bool gameServer;
	public bool allowChangeRules;
	public string saveFile = "save.txt";
	// EXP earned this round.
	[HideInInspector]
	public int moneyTemp;

	void Awake() {
		dataBaseScript = this;
	}

	public void Save() {
		int exp = 0;
		if(File.Exists(saveFile)) {
			int.TryParse(File.ReadAllText(saveFile), out exp);
		}
		File.WriteAllText(saveFile, (exp + moneyTemp).ToString());
	}
}
