/*
 * Shows end-of-match results. SendPlayerInfo halves moneyTemp on defeat, saves, and starts
 * ShowEndUI, which shows a banner, waits 4 seconds, then sends this player's stats to the server.
 * ShowPlayersInfo fills the scoreboard from per-player arrays. isVictory and deadTimes must be set
 * before SendPlayerInfo. Language 0 selects English and 1 Chinese; any other value leaves the
 * texts unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameEnd : MonoBehaviour {

	public static GameEnd endScript;
	public GameObject endUI;
	public GameObject moneyFailed;
	public GameObject result;
	public Text victory;
	public Text unlock;
	public Text[] player;
	public Text[] dead;
	public Text[] money;
	[HideInInspector]
	public int humanBaseAmount;
	[HideInInspector]
	public int zombieBaseAmount;
	[HideInInspector]
	public bool isEnded;
	[HideInInspector]
	public bool isVictory;
	[HideInInspector]
	public int deadTimes;
	int earnedMoney;

	void Start () {
		// endScript stays null until this Start runs.
		endScript = this;
	}

	public void SendPlayerInfo() {
		earnedMoney = DataBase.dataBaseScript.moneyTemp;
		if(!isVictory) {
			// The cast truncates: 251 becomes 125.
			earnedMoney = (int)(earnedMoney * 0.5f);
			DataBase.dataBaseScript.moneyTemp = earnedMoney;
		}
		DataBase.dataBaseScript.Save();
		// Stopping first cancels a pending send, so only the latest call reports after its own 4
		// seconds.
		StopCoroutine("ShowEndUI");
		StartCoroutine("ShowEndUI");
	}

	public void ShowPlayersInfo(string[] playerName, int[] deadTimes, int[] income) {
		endUI.SetActive(true);
		Cursor.visible = true;
		if(isVictory) {
			if(DataBase.dataBaseScript.language == 0) {
				victory.text = "<color=#ff8e00ff>Mission Complete</color>";
			} else if(DataBase.dataBaseScript.language == 1) {
				victory.text = "<color=#ff8e00ff>任务完成</color>";
			}
		} else {
			if(DataBase.dataBaseScript.language == 0) {
				victory.text = "<color=#7a7a7aff>Mission Failed</color>";
			} else if(DataBase.dataBaseScript.language == 1) {
				victory.text = "<color=#7a7a7aff>任务失败</color>";
			}
			moneyFailed.SetActive(true);
		}
		if(DataBase.dataBaseScript.language == 0) {
			unlock.text = "EXP: " + earnedMoney;
		} else if(DataBase.dataBaseScript.language == 1) {
			unlock.text = "经验: " + earnedMoney;
		}
		// Each array must hold at least player.Length entries; an empty name, zero deaths or zero
		// income leaves that slot's existing text unchanged.
		for (int i = 0; i < player.Length; i++) {
			if(playerName[i] != string.Empty) {
				player[i].text = playerName[i];
			}
			if(deadTimes[i] > 0) {
				dead[i].text = deadTimes[i].ToString();
			}
			if(income[i] > 0) {
				money[i].text = income[i].ToString();
			}
		}
	}

	IEnumerator ShowEndUI() {
		DataTemp.dataTemp.hasStarted = false;
		result.SetActive(true);
		Text resultTxt = result.transform.Find("Text").GetComponent<Text>();
		if(isVictory) {
			if(DataBase.dataBaseScript.language == 0) {
				resultTxt.text = "<color=#ff8e00ff>Mission Complete</color>";
			} else if(DataBase.dataBaseScript.language == 1) {
				resultTxt.text = "<color=#ff8e00ff>任务完成</color>";
			}
		} else {
			if(DataBase.dataBaseScript.language == 0) {
				resultTxt.text = "<color=#7a7a7aff>Mission Failed</color>";
			} else if(DataBase.dataBaseScript.language == 1) {
				resultTxt.text = "<color=#7a7a7aff>任务失败</color>";
			}
		}
		yield return new WaitForSeconds(4.0f);
		// Sends moneyTemp, which has already been halved on defeat.
		NetworkPlayerCtrl.networkCtrl.CmdSendPlayerInfoToServer(DataBase.Commander, DataBase.playerName, deadTimes, DataBase.dataBaseScript.moneyTemp);
	}
}
