/*
 * Networked gate whose countdown runs on the server, while every instance shows it. The server
 * writes the SyncVars: time left, active flag, transform and evacuation flag. Clients copy the
 * synced transform, and each instance keeps a pooled screen label over the gate. ActiveGate starts
 * a one-second countdown and a 0.2-second evacuation check. At zero the gate reports to
 * EvacuationManager.DestroyTargetGate, then either kills everyone not evacuated and reports wave
 * completion, or broadcasts a fallback message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class Gate : NetworkBehaviour {

	[SyncVar]
	int timeRemain;
	[SyncVar]
	bool hasActived;
    [SyncVar]
	Vector3 gatePos = Vector3.zero;
	[SyncVar]
	Quaternion gateRot = Quaternion.identity;
	[SyncVar]
	bool evacuationPoint;
	Transform cameraTrans;
	GameObject gateUI;
	GameObject gateObj;
	GameObject evacuationPointObj;
	Transform gateUI_trans;
	Text timeUI;
	Transform selfTransform;
	Collider[] units;
	CanvasGroup canvasGroup;
	GameObject attention;
	Collider[] soldiers;
	PlayerState soldierState;
	PlayerState[] soldiersArray;
	EnemyState[] enemysArray;

	void Start () {
		cameraTrans = Camera.main.transform;
		selfTransform = transform;
		gateUI = GameObject.Find("/ObjectPool/GateUI").GetComponent<ObjectPool>().GetObject();
		gateUI_trans = gateUI.transform;
		gateUI_trans.SetParent(GameObject.Find("Player/Canvas/BaseUI").transform);
		timeUI = gateUI_trans.Find("Text").GetComponent<Text>();
		canvasGroup = gateUI.GetComponent<CanvasGroup>();
		gateUI.SetActive(true);
		// CreatGateObject reads the synced gatePos and evacuationPoint one second after Start.
		Invoke("CreatGateObject", 1);

		attention = GameObject.Find("/Player/Canvas/Attention");
	}

	void Update () {
		UIPos();
		UIText();
		if(isServer) {
			// The server pushes its transform into the SyncVars; clients overwrite theirs from
			// them below.
			if(selfTransform.position != gatePos) {
	        	gatePos = selfTransform.position;
	        }
	        if(selfTransform.rotation != gateRot) {
	        	gateRot = selfTransform.rotation;
	        }
	    } else {
	    	selfTransform.position = gatePos;
	    	selfTransform.rotation = gateRot;
	    }
	}

	public void SetAsEvacuationPoint() {
		if(isServer) {
			evacuationPoint = true;
		}
	}

	void CreatGateObject() {
		if(evacuationPoint) {
			evacuationPointObj = GameObject.Find("/ObjectPool/EvacuationPoint").GetComponent<ObjectPool>().GetObject();
			// Raised 0.1 above the gate position.
			evacuationPointObj.transform.position = gatePos + Vector3.up * 0.1f;
			evacuationPointObj.SetActive(true);
		} else {
			gateObj = GameObject.Find("/ObjectPool/GateOBJ").GetComponent<ObjectPool>().GetObject();
			gateObj.transform.position = gatePos;
			gateObj.transform.rotation = gateRot;
			gateObj.SetActive(true);
		}
	}

	void CountDown() {
		if(timeRemain > 0) {
			timeRemain = timeRemain - 1;
			// Fires one tick before the evacuation gate reaches zero.
			if(timeRemain == 1 && evacuationPoint) {
				NetworkPlayerCtrl.networkCtrl.RpcEnableNukeEffectUI();
			}
			if(timeRemain <= 0) {
				// DestroyTargetGate calls DestroyMe, which cancels both repeating checks and
				// activates the next gate before the nuke below runs.
				EvacuationManager.singleton.DestroyTargetGate(gameObject);
				hasActived = false;
				if(evacuationPoint) {
					Nuke();
					Invoke("WaveCompleteDelay", 1.0f);
				} else {
					RpcFallbackMsg();
				}
				CancelInvoke("CountDown");
			}
		}
	}

	void EvacuationPointCheck() {
		// Radius 5, layer 8 only; it marks players evacuated on every active gate, not only the
		// evacuation point.
		soldiers = Physics.OverlapSphere(selfTransform.position, 5.0f, 1 << 8);
		for (int i = 0; i < soldiers.Length; i++) {
			soldierState = soldiers[i].GetComponent<PlayerState>();
			if(soldierState) {
				soldierState.SetEvacuated();
			}
		}
	}

	public void DestroyMe() {
        if(isServer) {
            RpcDestroyMsg();
            Invoke("DestroyDelay", 1.0f);
            CancelInvoke("CountDown");
            CancelInvoke("EvacuationPointCheck");
        }
	}

    void DestroyDelay() {
		NetworkServer.Destroy(this.gameObject);
    }

    void Nuke() {
		enemysArray = DataTemp.dataTemp.zombiePool.ToArray();
		soldiersArray = DataTemp.dataTemp.soldierPool.ToArray();
		for (int i = 0; i < enemysArray.Length; i++) {
			// Invincible enemies and players already marked evacuated are spared the 1000000
			// damage.
			if(!enemysArray[i].GetInvincible) {
				enemysArray[i].ZbUnderAttack(Vector3.zero, 0, 0, 1000000f);
			}
		}
		for (int i = 0; i < soldiersArray.Length; i++) {
			if(!soldiersArray[i].CheckEvacuated) {
				soldiersArray[i].Damaged(1000000f);
			}
		}
    }

    void WaveCompleteDelay() {
        // Reports completion only if the wave is still running.
        if(WaveManager.waveManagerScript.waveStarted) {
            NetworkPlayerCtrl.networkCtrl.RpcSyncWaveCompleteUI(1);
        }
    }

	void UIPos() {
		if(hasActived) {
			// A negative dot product puts the label point behind the camera, where
			// WorldToScreenPoint would still return a mirrored position, so the label is hidden.
			if((Vector3.Dot(cameraTrans.TransformDirection(Vector3.forward), (selfTransform.position + Vector3.up * 2) - cameraTrans.position)) < 0) {
				canvasGroup.alpha = 0;
			} else {
				canvasGroup.alpha = 1;
				gateUI_trans.position = Camera.main.WorldToScreenPoint(selfTransform.position + Vector3.up * 2);
			}
		} else {
			canvasGroup.alpha = 0;
		}
	}

	void UIText() {
		if(evacuationPoint) {
			if(DataBase.dataBaseScript.language == 0) {
				timeUI.text = "Evacuate " + timeRemain + "s";
			} else if(DataBase.dataBaseScript.language == 1) {
				timeUI.text = "撤离 " + timeRemain + "s";
			}
		} else {
			if(DataBase.dataBaseScript.language == 0) {
				timeUI.text = "Defend " + timeRemain + "s";
			} else if(DataBase.dataBaseScript.language == 1) {
				timeUI.text = "防守 " + timeRemain + "s";
			}
		}
	}
	
	public void ActiveGate(int gateTime) {
		if(isServer) {
			hasActived = true;
			timeRemain = gateTime;
			// The first tick comes after 1 s, so ActiveGate(60) reaches zero after about 60 s.
			InvokeRepeating("CountDown", 1.0f, 1.0f);
			InvokeRepeating("EvacuationPointCheck", 0.2f, 0.2f);
		}
	}

	//RPC Msg
	[ClientRpc]
    void RpcDestroyMsg() {
   		// Runs on every client before the server destroys the object one second later.
   		canvasGroup.alpha = 1;
   		gateUI.SetActive(false);
   		if(gateObj) {
	   		gateObj.SetActive(false);
	   	}
	   	if(evacuationPointObj) {
	   		evacuationPointObj.SetActive(false);
	   	}
    }

    [ClientRpc]
    void RpcFallbackMsg() {
       if(attention) {
   			// Entry 220 of the current language table.
   			attention.GetComponent<Text>().text = Languages.singleton.currentText[220];
   			attention.GetComponent<WordsAlpha>().Run();
   		}
   		if(SoundEffects.singleton) {
   			SoundEffects.singleton.PlaySoundEffect("captured");
   		}
    }
}
