/*
 * Runs the server-side gate sequence of an evacuation round. Start collects the obstacle children
 * and the preset gate transforms. CreatGates then spawns a networked Gate at each preset point and
 * a spawner at startPoint. When a gate's countdown ends, Gate calls DestroyTargetGate, which
 * removes that gate, arms the next one in gatesList and restarts MoveSpawner to walk the spawner
 * along a NavMesh path toward it. gatesList, spawnerObj and spawnerTotalDistance are shared by
 * these calls, so CreatGates must run before DestroyTargetGate or MoveSpawner.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.AI;
using System.Collections.Generic;

public class EvacuationManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it holds the most recently awakened instance.
	/// </summary>
	public static EvacuationManager singleton;
	public GameObject obstaclesParent;
	public GameObject gatesParent;
	public Transform startPoint;
	public GameObject gate;
	public GameObject spawner;
	/// <summary>
	/// Only the direct children of obstaclesParent, switched on and off together.
	/// </summary>
	List<GameObject> obstacles;
	/// <summary>
	/// Gate components in spawn order; index 0 is always the gate currently being defended.
	/// </summary>
	List<Gate> gatesList;
	/// <summary>
	/// GetComponentsInChildren also returns gatesParent's own transform, which is why CreatGates
	/// skips it.
	/// </summary>
	Transform[] preSetTrans;
	GameObject spawnerObj;
	bool hasActived;
	/// <summary>
	/// NavMesh path length from startPoint to where the spawner last stopped; it stays 0 until
	/// MoveSpawner stops it and is reset by DestroyAllGates.
	/// </summary>
	float spawnerTotalDistance;
	bool isEvacuationMode;

	void Awake() {
		singleton = this;
	}

	void Start () {
		obstacles = new List<GameObject>();
		gatesList = new List<Gate>();
		// Enumerating a Transform yields its direct children only, not deeper descendants.
		foreach (Transform obj in obstaclesParent.transform) {
			obstacles.Add(obj.gameObject);
		}
		preSetTrans = gatesParent.transform.GetComponentsInChildren<Transform>();
	}

	public void ActiveObstacles() {
		for (int i = 0; i < obstacles.Count; i++) {
			obstacles[i].SetActive(true);
		}
		// Records only the last call made, not the current state of each obstacle.
		hasActived = true;
	}

	public void InactiveObstacles() {
		for (int i = 0; i < obstacles.Count; i++) {
			obstacles[i].SetActive(false);
		}
		hasActived = false;
	}

	public bool GetActive {
		get {
			return hasActived;
		}
	}

	public void CreatGates() {
		if(NetworkPlayerCtrl.networkCtrl.isServer) {
			for (int i = 0; i < preSetTrans.Length; i++) {
				// Skips the parent's own transform, which sits among the preset entries.
				if(preSetTrans[i].gameObject != gatesParent) {
					GameObject gateObj = Instantiate(gate, preSetTrans[i].position, preSetTrans[i].rotation);
					NetworkServer.Spawn(gateObj);
					// With the parent at index 0, index 1 is the first preset gate, so that gate
					// starts a 60-second countdown at once.
					if(i == 1) {
						gateObj.GetComponent<Gate>().ActiveGate(60);
					}
					// The last preset entry becomes the evacuation point, the same position
					// GetEvacuationPosition returns.
					if(i == preSetTrans.Length - 1) {
						gateObj.GetComponent<Gate>().SetAsEvacuationPoint();
					}
					gatesList.Add(gateObj.GetComponent<Gate>());
				}
			}
			spawnerObj = Instantiate(spawner, startPoint.position, Quaternion.identity);
			NetworkServer.Spawn(spawnerObj);
			spawnerObj.GetComponent<Spawner>().InitalizeSpawn(false);
			spawnerObj.GetComponent<Spawner>().isActive = true;
		}
	}

	public void DestroyAllGates() {
		if(NetworkPlayerCtrl.networkCtrl.isServer) {
			// MoveSpawner is not stopped here; it ends on its own once it sees that spawnerObj is
			// gone.
			for (int i = 0; i < gatesList.Count; i++) {
				gatesList[i].DestroyMe();
			}
            gatesList.Clear();
            if(spawnerObj) {
                NetworkServer.Destroy(spawnerObj);
            }
            spawnerTotalDistance = 0f;
            StopSystemBarrier();
		}
	}

	public void DestroyTargetGate(GameObject gateObj) {
        // Runs before the removal below, so the barrier uses the position of the front gate as it
        // was before removal.
        if(DataBase.dataBaseScript.gameDifficulty < 1 && gatesList.Count > 1) {
            SystemBarrier(gatesList[0].transform.position, gatesList[0].transform.rotation);
        }
		gateObj.GetComponent<Gate>().DestroyMe();
		gatesList.Remove(gateObj.GetComponent<Gate>());
		// The new front gate gets 120 seconds, and restarting the coroutine by name drops any walk
		// still heading for the old gate.
		if(gatesList.Count > 0) {
			gatesList[0].ActiveGate(120);
			StopCoroutine("MoveSpawner");
			StartCoroutine("MoveSpawner");
		}
		// One remaining gate means the run is down to its final entry, and the helicopter is
		// created.
		if(gatesList.Count == 1 && HelicopterAnimCtrl.singleton) {
			HelicopterAnimCtrl.singleton.CreateHelicopter();
		}
	}

	public Vector3 GetEvacuationPosition {
		get {
			if(preSetTrans.Length > 0) {
				return preSetTrans[preSetTrans.Length - 1].position;
			}
			return Vector3.zero;
		}
	}

	/// <summary>
	/// Two phases: once a second it retries until a full path to the gate exists, then each frame
	/// it lerps along the path corners until the remaining path is shorter than randomStopDistance.
	/// </summary>
	System.Collections.IEnumerator MoveSpawner() {
		if(!spawnerObj) {
            yield break;
        }
		NavMeshPath pathNav = new NavMeshPath();
		NavMeshPath pathTotal = new NavMeshPath();
		Transform spawnerTrans = spawnerObj.transform;
		// Aims at one local unit in front of the gate rather than at its pivot.
		Vector3 targetGatePos = gatesList[0].transform.TransformPoint(Vector3.forward);
		Transform bossTrans = spawnerObj.GetComponent<Spawner>().bossObj.transform;
		Quaternion targetRot = Quaternion.identity;
		Animator bossAnim = spawnerObj.GetComponent<Spawner>().bossObj.GetComponent<Animator>();
		int pathCornerIndex = 0;
		float distance = 0f;
		Vector3 spawnerStartPoint = Vector3.zero;
		float statTime = 0f;
		float totalDistance = 0f;
		float currentDistance = 0f;
		// For example, wavesVictory 2 gives 3.6; the 4.6 cap applies from wavesVictory 6, where
		// 4.8 is clamped.
		float moveSpeed = Mathf.Clamp(3.0f + WaveManager.waveManagerScript.wavesVictory * 0.3f, 3.0f, 4.6f);
		// The integer overload of Random.Range excludes its maximum, giving 80 to 119.
		float randomStopDistance = Random.Range(80, 120);
		spawnerObj.GetComponent<Spawner>().ShowBoss();
		if(bossAnim.gameObject.activeInHierarchy) {
            bossAnim.SetBool("Moving", false);
        }
		while(true) {
			yield return new WaitForSeconds(1.0f);
			if(!spawnerObj) {
	            yield break;
	        }
			if(NavMesh.CalculatePath(spawnerTrans.position, targetGatePos, -1, pathNav)) {
				// A partial path ends short of the target, so the loop keeps waiting until the
				// last corner lies within 1 unit of it.
				if(Vector3.Distance(pathNav.corners[pathNav.corners.Length - 1], targetGatePos) < 1.0f) {
					bossAnim.SetBool("Moving", true);
					// Normalised against the 4.6 cap, so a speed of 3.0 gives about 0.65.
					bossAnim.SetFloat("Speed", Mathf.Clamp(moveSpeed/4.6f, 0f, 1f));
					break;
				}
			}
		}
		// Snapping to corner 0 makes the first distance check pass, so movement begins toward
		// corner 1.
		if(pathNav.corners.Length > 0) {
			spawnerTrans.position = pathNav.corners[0];
		}
		while(true) {
			yield return null;
			if(!spawnerObj) {
	            yield break;
	        }
			if(pathNav.corners.Length > 0) {
				// Reaching a corner starts the next segment, resetting the start time and start
				// point so the lerp begins again from 0.
				if(Vector3.Distance(spawnerTrans.position, pathNav.corners[pathCornerIndex]) < 0.1f) {
					pathCornerIndex ++;
					if(pathCornerIndex >= pathNav.corners.Length) {
						break;
					}
					statTime = Time.time;
					spawnerStartPoint = spawnerTrans.position;
					totalDistance = Vector3.Distance(spawnerStartPoint, pathNav.corners[pathCornerIndex]);
					Vector3 dir = pathNav.corners[pathCornerIndex] - spawnerStartPoint;
					targetRot = Quaternion.FromToRotation(Vector3.forward, new Vector3(dir.x, 0f, dir.z));
				}
				// For example, a 10-unit segment at speed 4 reaches its corner after 2.5 s; Lerp
				// clamps t at 1, which holds the spawner there until the check above advances.
				currentDistance = (Time.time - statTime) * moveSpeed;
				spawnerTrans.position = Vector3.Lerp(spawnerStartPoint, pathNav.corners[pathCornerIndex], currentDistance/totalDistance);
				bossTrans.rotation = Quaternion.Lerp(bossTrans.rotation, targetRot, Time.deltaTime * 10f);
				distance = 0f;
				for (int i = pathCornerIndex; i < pathNav.corners.Length - 1; i++) {
					distance = distance + Vector3.Distance(pathNav.corners[i], pathNav.corners[i + 1]);
				}
				// Remaining length is the sum of the segments from the current corner to the end,
				// plus the gap to the current corner.
				distance = distance + Vector3.Distance(spawnerTrans.position, pathNav.corners[pathCornerIndex]);
				// If the whole path is already shorter than randomStopDistance, the spawner stops
				// on its first frame of movement.
				if(distance < randomStopDistance) {
					if(NavMesh.CalculatePath(startPoint.position, spawnerTrans.position, -1, pathTotal)) {
						spawnerTotalDistance = 0f;
						for (int i = 0; i < pathTotal.corners.Length - 1; i++) {
							spawnerTotalDistance = spawnerTotalDistance + Vector3.Distance(pathTotal.corners[i], pathTotal.corners[i + 1]);
						}
					}
					bossAnim.SetBool("Moving", false);
					break;
				}
			} else {
				break;
			}
		}
	}

	public float GetSpawnerDistance {
		get {
			return spawnerTotalDistance;
		}
	}

	public void SetEvacuationMode(bool _isEvacuationMode) {
		isEvacuationMode = _isEvacuationMode;
	}

	public bool IsEvacuationMode {
		get {
			return isEvacuationMode;
		}
	}

    Vector3 systemBarrierPos;
    Quaternion systemBarrierRot;
    void SystemBarrier(Vector3 _systemBarrierPos, Quaternion _systemBarrierRot) {
        systemBarrierPos = _systemBarrierPos;
        systemBarrierRot = _systemBarrierRot;
        CancelInvoke("SystemBarrierDetect");
        // Cancelling first keeps repeated calls from stacking timers; the check then runs every
        // 0.5 s.
        InvokeRepeating("SystemBarrierDetect", 0.5f, 0.5f);
    }

    void StopSystemBarrier() {
        CancelInvoke("SystemBarrierDetect");
    }

    void SystemBarrierDetect() {
        // Radius 8, and only colliders on layer 9 count; the first hit places one obstacle and
        // ends the checks.
        Collider[] cols = Physics.OverlapSphere(systemBarrierPos, 8f, 1 << 9);
        if(cols.Length > 0 && NetworkPlayerCtrl.networkCtrl) {
            NetworkPlayerCtrl.networkCtrl.SystemPlaceObstacle(systemBarrierPos, systemBarrierRot);
            CancelInvoke("SystemBarrierDetect");
        }
    }
}
