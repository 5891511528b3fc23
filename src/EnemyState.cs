using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// A zombie: its stats from the spawn, its health and stun, and its death on the server.
/// </summary>
public class EnemyState : NetworkBehaviour {

	// The head, where sight lines end.
	public Transform raycast;
	public bool invincible;
	[HideInInspector]
	public float hp;
	[HideInInspector]
	public int damage;
	[HideInInspector]
	public int speed;
	[HideInInspector]
	public byte specificity;
	[HideInInspector]
	public int reward;
	[HideInInspector]
	public int strength;
	[HideInInspector]
	public byte aggression;
	[HideInInspector]
	public NetworkInstanceId owner;
	[HideInInspector]
	public float stunnedUntil;
	bool isDead;

	public bool GetInvincible {
		get {
			return invincible;
		}
	}

	public void ZbUnderAttack(Vector3 force, float knockback, float stun, float damageTaken) {
		if(isDead) {
			return;
		}
		if(stun > 0f) {
			stunnedUntil = Time.time + stun;
		}
		hp = hp - damageTaken;
		if(hp <= 0f) {
			Die();
		}
	}

	/// <summary>
	/// With ZbWipedOut, the round is won once every zombie of its total has come and none is left.
	/// </summary>
	void Die() {
		isDead = true;
		DataTemp.dataTemp.zombiePool.Remove(this);
		DataBase.dataBaseScript.moneyTemp = DataBase.dataBaseScript.moneyTemp + reward;
		NetworkServer.Destroy(gameObject);
		if(WaveManager.waveManagerScript.waveStarted && RulesMenu.singleton.victoryTrigger.Contains(RulesMenu.VictoryT.ZbWipedOut)
			&& AISystem.aiSystemSript.aiMain.GetZombieTotalAmount >= RulesMenu.singleton.zbTotalAmount && DataTemp.dataTemp.zombiePool.Count == 0) {
			NetworkPlayerCtrl.networkCtrl.RpcSyncWaveCompleteUI(1);
		}
	}
}
