using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// The end of a pooled projectile. On the server it ends on impact, or when its fuse runs out: it
/// damages the zombies in reach, shows its effect here and on remote clients, and turns itself off,
/// which lets ObjectSync destroy the networked object.
/// </summary>
public class ObjectDestory : MonoBehaviour {

	[HideInInspector]
	public bool isServer;
	[HideInInspector]
	public NetworkInstanceId unitNetID;
	[HideInInspector]
	public ObjectSync objectSync;
	[HideInInspector]
	public int darkSphereDamage = 1;
	// Grenades keep their own; the other weapons send theirs through SendWeaponInfo.
	public float damage = 100f;
	public float knockback;
	public float stun;
	public float radius = 5f;
	public float fuseTime = 3f;
	// Zombies (layer 9) and walls (layer 11) end it before its fuse.
	public bool explodeOnImpact;
	public string effectName = "Explosion";
	public GameObject redVortex;
	public GameObject normalVortex;
	float fuseEnd;

	public void SendWeaponInfo(float _damage, float _knockback, float _stun) {
		damage = _damage;
		knockback = _knockback;
		stun = _stun;
	}

	public void SetSawVortexColor(bool isRed) {
		redVortex.SetActive(isRed);
		normalVortex.SetActive(!isRed);
	}

	void Update () {
		if(!isServer) {
			return;
		}
		if(fuseEnd == 0f) {
			fuseEnd = Time.time + fuseTime;
		} else if(Time.time >= fuseEnd) {
			Explode();
		}
	}

	void OnTriggerEnter (Collider other) {
		if(isServer && explodeOnImpact && (other.gameObject.layer == 9 || other.gameObject.layer == 11)) {
			Explode();
		}
	}

	void Explode() {
		Vector3 pos = transform.position;
		float hitDamage = objectSync.objectType == ObjectSync.ObjectType.DarkSphere ? darkSphereDamage : damage;
		Collider[] zombies = Physics.OverlapSphere(pos, radius, 1 << 9);
		for (int i = 0; i < zombies.Length; i++) {
			EnemyState zombieState = zombies[i].GetComponent<EnemyState>();
			if(zombieState) {
				zombieState.ZbUnderAttack(zombies[i].transform.position - pos, knockback, stun, hitDamage);
			}
		}
		GameObject effect = GameObject.Find("/ObjectPool/" + effectName).GetComponent<ObjectPool>().GetObject();
		effect.transform.position = pos;
		effect.SetActive(true);
		objectSync.RpcCreatEffect(effectName, pos, true, false);
		// Cleared before the object goes back to the pool, as on clients.
		fuseEnd = 0f;
		isServer = false;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		GetComponent<Rigidbody>().isKinematic = true;
		gameObject.SetActive(false);
	}
}
