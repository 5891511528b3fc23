/*
 * When a collider on layer 9 that has an EnemyState enters this trigger, only the server calls
 * ZbUnderAttack on it, with fixed arguments.
 */
using UnityEngine;

public class Spikeweed : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
        if(NetworkPlayerCtrl.networkCtrl) {
            if(NetworkPlayerCtrl.networkCtrl.isServer) {
                if(other.gameObject.layer == 9) {
                    EnemyState targetState = other.gameObject.GetComponent<EnemyState>();
                    // A layer 9 collider without an EnemyState is ignored.
                    if(targetState) {
                        targetState.ZbUnderAttack(Vector3.zero, 0.0f, 4.533f, 100.0f);
                    }
                }
            }
        }
    }
}
