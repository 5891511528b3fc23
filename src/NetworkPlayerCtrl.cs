/*
 * Start appends this player to DataTemp's lists and keeps the index, and Update uses that index to
 * keep the position current. On the server, the AICreat methods and SystemPlaceObstacle
 * instantiate copies of the prefabs that GameScene supplied and spawn them, adding units to
 * DataTemp's pools. The ClientRpc methods write the host's rules and round state into the
 * RulesMenu, DataBase, WaveManager and GameEnd singletons on every client. Reports reaching
 * CmdSendPlayerInfoToServer return to every client as one table.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections.Generic;

/// <summary>
/// The local player's networked controller: it syncs the rules to clients, starts and ends the
/// wave on every client, collects the players' reports and creates the AI units on the server.
/// </summary>
public class NetworkPlayerCtrl : NetworkBehaviour {

	public static NetworkPlayerCtrl networkCtrl;
	public GameObject zombie;
	public GameObject soldier;
	public GameObject barrier;
	public GameObject nukeEffectUI;
	/// <summary>
	/// Indexes playerPos, playerID and playerStats, which Start fills together so one index fits
	/// all three. soldierPool also holds AI soldiers, so this index need not match there.
	/// </summary>
	int playerIndex;
	/// <summary>
	/// These are parallel lists: entry i of each belongs to one report, in order of arrival.
	/// </summary>
	List<string> reportNames = new List<string>();
	List<int> reportDeadTimes = new List<int>();
	List<int> reportMoney = new List<int>();

	void Awake() {
		networkCtrl = this;
	}

	void Start () {
		// A host has this one player, so its start makes everyone ready.
		playerIndex = DataTemp.dataTemp.playerPos.Count;
		DataTemp.dataTemp.playerPos.Add(transform.position);
		DataTemp.dataTemp.playerID.Add(netId);
		DataTemp.dataTemp.playerStats.Add(GetComponent<PlayerState>());
		DataTemp.dataTemp.soldierPool.Add(GetComponent<PlayerState>());
		DataTemp.dataTemp.allReady = true;
	}

	void Update () {
		// Relies on Start having already set playerIndex.
		DataTemp.dataTemp.playerPos[playerIndex] = transform.position;
	}

	public void SystemPlaceObstacle(Vector3 pos, Quaternion rot) {
		// On a client this does nothing.
		if(isServer) {
			NetworkServer.Spawn(Instantiate(barrier, pos, rot));
		}
	}

	public void AICreatZbGroup(Vector3 pos, int amount, int hp, int damage, int speed, byte specificity, int reward, int strength, byte aggression, Quaternion rot, NetworkInstanceId owner) {
		// Every zombie in the group gets the same stats, and an amount of 0 or less creates none.
		for (int i = 0; i < amount; i++) {
			GameObject zombieObj = Instantiate(zombie, pos, rot);
			EnemyState zombieState = zombieObj.GetComponent<EnemyState>();
			zombieState.hp = hp;
			zombieState.damage = damage;
			zombieState.speed = speed;
			zombieState.specificity = specificity;
			zombieState.reward = reward;
			zombieState.strength = strength;
			zombieState.aggression = aggression;
			zombieState.owner = owner;
			NetworkServer.Spawn(zombieObj);
			DataTemp.dataTemp.zombiePool.Add(zombieState);
		}
	}

	/// <summary>
	/// weapons marks the primary weapon's index with 1.
	/// </summary>
	public void AICreatGroup(Vector3 pos, int amount, int[] weapons, float resistance, byte specificity, string secondaryWeapon, byte aiBehaviour) {
		for (int i = 0; i < amount; i++) {
			GameObject soldierObj = Instantiate(soldier, pos, Quaternion.identity);
			PlayerState soldierState = soldierObj.GetComponent<PlayerState>();
			// The clone gives each soldier its own array, so later changes reach neither the
			// caller's array nor the other soldiers.
			soldierState.weapons = (int[])weapons.Clone();
			soldierState.secondaryWeapon = secondaryWeapon;
			soldierState.resistance = resistance;
			soldierState.specificity = specificity;
			soldierState.aiBehaviour = aiBehaviour;
			NetworkServer.Spawn(soldierObj);
			DataTemp.dataTemp.soldierPool.Add(soldierState);
		}
	}

	public void CallRpcSyncRulesData(bool infection, byte timeover, bool showHp, int weightGrow) {
		RpcSyncRulesData(infection, timeover, showHp, weightGrow);
	}

	[ClientRpc]
	void RpcSyncRulesData(bool infection, byte timeover, bool showHp, int weightGrow) {
		RulesMenu.singleton.infection = infection;
		RulesMenu.singleton.timeover = timeover;
		RulesMenu.singleton.showHp = showHp;
		RulesMenu.singleton.weightGrow = weightGrow;
	}

	public void CallRpcSyncRecordBoardInfo(bool allowChangeRules, int gameMode, int gameDifficulty, int gameMap, int wavesVictory) {
		RpcSyncRecordBoardInfo(allowChangeRules, gameMode, gameDifficulty, gameMap, wavesVictory);
	}

	[ClientRpc]
	void RpcSyncRecordBoardInfo(bool allowChangeRules, int gameMode, int gameDifficulty, int gameMap, int wavesVictory) {
		DataBase.dataBaseScript.allowChangeRules = allowChangeRules;
		DataBase.dataBaseScript.gameMode = gameMode;
		DataBase.dataBaseScript.gameDifficulty = gameDifficulty;
		DataBase.dataBaseScript.gameMap = gameMap;
		WaveManager.waveManagerScript.wavesVictory = wavesVictory;
	}

	/// <summary>
	/// Server only. The new round's reports start empty.
	/// </summary>
	public void CallRpcSyncWaveStartUI(int wave) {
		// Clearing before the RPC keeps the last round's reports out of the new table.
		reportNames.Clear();
		reportDeadTimes.Clear();
		reportMoney.Clear();
		RpcSyncWaveStartUI(wave);
	}

	[ClientRpc]
	void RpcSyncWaveStartUI(int wave) {
		WaveManager.waveManagerScript.WaveStart(wave);
	}

	/// <summary>
	/// Ends the round: 1 is a victory, 0 a defeat.
	/// </summary>
	[ClientRpc]
	public void RpcSyncWaveCompleteUI(int result) {
		GameEnd.endScript.isEnded = true;
		// Any result other than 1 counts as a defeat, and the round still ends.
		GameEnd.endScript.isVictory = result == 1;
		WaveManager.waveManagerScript.waveStarted = false;
		if(result == 1) {
			WaveManager.waveManagerScript.wavesVictory = WaveManager.waveManagerScript.wavesVictory + 1;
		}
		GameEnd.endScript.SendPlayerInfo();
	}

	[ClientRpc]
	public void RpcEnableNukeEffectUI() {
		nukeEffectUI.SetActive(true);
	}

	/// <summary>
	/// Keeps each player's report and has every client show the table, one row a player.
	/// </summary>
	[Command]
	public void CmdSendPlayerInfoToServer(string commander, string name, int deadTimes, int money) {
		// Trim drops the space when commander is empty: ("A", "B") gives "A B", and ("", "B")
		// gives "B".
		reportNames.Add((commander + " " + name).Trim());
		reportDeadTimes.Add(deadTimes);
		reportMoney.Add(money);
		// The table always has as many rows as GameEnd's player array, which is four in the scene.
		// With two reports, rows 2 and 3 get an empty name and zeros. Reports past the fourth are
		// kept but never sent, and each report resends the whole table.
		int rows = GameEnd.endScript.player.Length;
		string[] names = new string[rows];
		int[] deaths = new int[rows];
		int[] incomes = new int[rows];
		for (int i = 0; i < rows; i++) {
			names[i] = i < reportNames.Count ? reportNames[i] : string.Empty;
			deaths[i] = i < reportNames.Count ? reportDeadTimes[i] : 0;
			incomes[i] = i < reportNames.Count ? reportMoney[i] : 0;
		}
		RpcShowPlayersInfo(names, deaths, incomes);
	}

	[ClientRpc]
	void RpcShowPlayersInfo(string[] names, int[] deaths, int[] incomes) {
		GameEnd.endScript.ShowPlayersInfo(names, deaths, incomes);
	}
}
