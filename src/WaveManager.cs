using UnityEngine;

public class WaveManager : MonoBehaviour {

	public static WaveManager waveManagerScript;
	[HideInInspector]
	public bool waveStarted;
	[HideInInspector]
	public int wavesCurrent;
	[HideInInspector]
	public int wavesVictory;

	void Awake() {
		waveManagerScript = this;
	}

	/// <summary>
	/// Spawners spawn while the wave runs; the round's EXP and deaths start again from zero.
	/// </summary>
	public void WaveStart(int wave) {
		wavesCurrent = wave;
		waveStarted = true;
		DataTemp.dataTemp.hasStarted = true;
		DataBase.dataBaseScript.moneyTemp = 0;
		GameEnd.endScript.isEnded = false;
		GameEnd.endScript.deadTimes = 0;
	}
}
