/*
 * Exercises ObjectSync projectiles end to end. The Throw helper builds one from the scene prefab,
 * sets the thrower's camera pose and force direction, spawns it through NetworkServer and only
 * then sends the type by RPC, which is the order the tests rely on. Pooled reads the first child
 * of a named pool under /ObjectPool and returns null while that pool is empty, so RunUntil can
 * wait on it. The tests cover launch velocity by camera pitch, fuse timing and splash damage, shot
 * damage and stun taken from weapon info, and how a client copy follows the values synced from the
 * server.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;
using Xunit;

public class ProjectileTests : SceneTest {

	/// <summary>
	/// The position serves both as the camera position and as the spawn point passed in the RPC.
	/// </summary>
	ObjectSync Throw(ObjectSync.ObjectType type, Vector3 position, Quaternion camera, Vector3 forceDir) {
		ObjectSync sync = Object.Instantiate(scene.objectSync).GetComponent<ObjectSync>();
		sync.cameraPos = position;
		sync.cameraRot = camera;
		sync.forceDir = forceDir;
		NetworkServer.Spawn(sync.gameObject);
		sync.RpcReciveServerType(type, position);
		return sync;
	}

	static GameObject Pooled(string pool) {
		Transform pooled = Child("/ObjectPool/" + pool, 0);
		return pooled ? pooled.gameObject : null;
	}

	[Fact]
	public void AThrownGrenadeFliesExplodesAndIsCleanedUp() {
		Start("--mode", "4");
		Run(1f);
		ObjectSync sync = Throw(ObjectSync.ObjectType.Grenade, new Vector3(0f, 10f, 0f), Quaternion.Euler(30f, 0f, 0f), Vector3.zero);
		RunUntil(1f, () => Pooled("Grenade"));
		GameObject grenade = Pooled("Grenade");
		Vector3 direction = Quaternion.Euler(30f, 0f, 0f) * Vector3.forward;
		Assert.True(grenade.activeSelf);
		// With the camera pitched down 30 degrees, the grenade launches at 10 along the view
		// direction with no upward boost.
		Assert.Equal(direction * 10f, grenade.GetComponent<Rigidbody>().velocity);
		float thrown = Time.time;
		// The grenade must still be live just before its fuse runs out, and only then is the
		// zombie placed 2 units away from it.
		RunUntil(3f, () => Time.time >= thrown + 2.95f);
		Assert.True(grenade.activeSelf);
		EnemyState zombie = Zombie(grenade.transform.position + new Vector3(2f, 0f, 0f), 1000);
		RunUntil(1f, () => !grenade.activeSelf);
		// A zombie with 1000 hp caught in the blast loses 100.
		Assert.Equal(900f, zombie.hp);
		Assert.True(Pooled("Explosion").activeSelf);
		Assert.True(sync);
		Run(1.1f);
		// The ObjectSync itself is destroyed about a second after the explosion.
		Assert.True(sync == null);
	}

	[Fact]
	public void LookingUpThrowsAtFullForceAndUpward() {
		Start("--mode", "4");
		Run(1f);
		Throw(ObjectSync.ObjectType.Incendiary, Vector3.zero, Quaternion.Euler(-10f, 0f, 0f), Vector3.zero);
		RunUntil(1f, () => Pooled("IncendiaryGrenade"));
		// Looking up by 10 degrees uses a force of 16 along the view plus 2 upward, whereas the
		// grenade thrown while looking down got 10 and no lift.
		Vector3 expected = Quaternion.Euler(-10f, 0f, 0f) * Vector3.forward * 16f + Vector3.up * 2f;
		Assert.Equal(expected, Pooled("IncendiaryGrenade").GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void ShotsGoAlongForceDirAndHitWithTheirWeaponInfo() {
		Start("--mode", "4");
		Run(1f);
		EnemyState target = Zombie(new Vector3(6f, 0f, 0f), 1000);
		ObjectSync plasma = Throw(ObjectSync.ObjectType.Plasma, Vector3.zero, Quaternion.identity, new Vector3(5f, 0f, 0f));
		plasma.SendWeaponInfo(250f, 0f, 2f);
		RunUntil(1f, () => Pooled("Plasma"));
		// A force direction of (5, 0, 0) comes out as a velocity of 30 along x, six times its
		// length.
		Assert.Equal(new Vector3(30f, 0f, 0f), Pooled("Plasma").GetComponent<Rigidbody>().velocity);
		RunUntil(2f, () => !Pooled("Plasma").activeSelf);
		// SendWeaponInfo's first value is the damage, so 1000 minus 250 leaves 750, and the hit
		// also stuns the target.
		Assert.Equal(750f, target.hp);
		Assert.True(target.stunnedUntil > Time.time);
		ObjectSync sphere = Throw(ObjectSync.ObjectType.DarkSphere, new Vector3(2f, 0f, 0f), Quaternion.identity, new Vector3(1f, 0f, 0f));
		sphere.SendDarkSphereDamage(40);
		RunUntil(1f, () => Pooled("DarkSphere") && !Pooled("DarkSphere").activeSelf);
		// The dark sphere's 40 damage brings 750 down to 710.
		Assert.Equal(710f, target.hp);
	}

	[Fact]
	public void AClientCopyEasesOrSnapsAndShowsEffectsAndSawColour() {
		Start("--client", "--mode", "4");
		Run(1f);
		ObjectSync saw = Throw(ObjectSync.ObjectType.Saw, Vector3.zero, Quaternion.identity, Vector3.zero);
		// Reflection reaches the private synced fields, so the test can play the server's writes
		// without running a second process.
		FieldInfo posSync = typeof(ObjectSync).GetField("posSync", BindingFlags.Instance | BindingFlags.NonPublic);
		FieldInfo rotSync = typeof(ObjectSync).GetField("rotSync", BindingFlags.Instance | BindingFlags.NonPublic);
		Run(0.2f);
		// No client copy exists until the server writes a position.
		Assert.Null(Pooled("Saw"));
		// A saw fired level along the world's forward: the server writes its position alone.
		posSync.SetValue(saw, new Vector3(10f, 0f, 0f));
		RunUntil(0.2f, () => Pooled("Saw"));
		GameObject copy = Pooled("Saw");
		Assert.Equal(Quaternion.identity, copy.transform.rotation);
		rotSync.SetValue(saw, Quaternion.Euler(0f, 90f, 0f));
		Run(0.02f);
		// One 0.02 s step moves the copy a fifth of the way from 0 to 10, and it turns the
		// rotation by the same factor of 0.2.
		Assert.Equal(new Vector3(2f, 0f, 0f), copy.transform.position);
		Assert.Equal(Quaternion.Lerp(Quaternion.identity, Quaternion.Euler(0f, 90f, 0f), 0.2f), copy.transform.rotation);
		posSync.SetValue(saw, new Vector3(100f, 0f, 0f));
		Run(0.02f);
		// A jump to 100 is taken at once instead of being eased.
		Assert.Equal(new Vector3(100f, 0f, 0f), copy.transform.position);
		saw.RpcSyncSawColor(true);
		Assert.True(copy.transform.Find("RedVortex").gameObject.activeSelf);
		Assert.False(copy.transform.Find("Vortex").gameObject.activeSelf);
		saw.RpcCreatEffect("Explosion", new Vector3(1f, 2f, 3f), true, false);
		Assert.Equal(new Vector3(1f, 2f, 3f), Pooled("Explosion").transform.position);
		Assert.True(Pooled("Explosion").activeSelf);
		// After the effect RPC, the saw's client copy is inactive.
		Assert.False(copy.activeSelf);
	}
}
