// Stands in for the Unity engine's physics, which no registry serves: sphere colliders only, queries
// by layer mask, and rigidbodies moved by gravity and by forces in Unity's default force mode.
using System.Collections.Generic;

namespace UnityEngine {

	public class Collider : Component {
		public bool isTrigger;

		internal Vector3 Center {
			get { return transform.position; }
		}

		internal virtual float Radius {
			get { return 0f; }
		}

		internal bool Overlaps(Vector3 point, float radius) {
			return Vector3.Distance(Center, point) <= Radius + radius;
		}
	}

	public class SphereCollider : Collider {
		public float radius = 0.5f;

		internal override float Radius {
			get { return radius; }
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>
		/// Unity's default force mode on a body of mass 1: the force acts for one fixed step of 0.02 s.
		/// </summary>
		public void AddForce(Vector3 force) {
			velocity += force * 0.02f;
		}
	}

	public static class Physics {
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) {
			var found = new List<Collider>();
			foreach (Collider collider in Colliders(layerMask)) {
				if (collider.Overlaps(position, radius)) {
					found.Add(collider);
				}
			}
			return found.ToArray();
		}

		/// <summary>
		/// True when a collider on the mask's layers lies across the line from start to end.
		/// </summary>
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) {
			Vector3 line = end - start;
			foreach (Collider collider in Colliders(layerMask)) {
				float along = line.sqrMagnitude > 0f ? Mathf.Clamp(Vector3.Dot(collider.Center - start, line) / line.sqrMagnitude, 0f, 1f) : 0f;
				if (collider.Overlaps(start + line * along, 0f)) {
					return true;
				}
			}
			return false;
		}

		static List<Collider> Colliders(int layerMask) {
			var found = new List<Collider>();
			foreach (Component component in EngineHost.components) {
				Collider collider = component as Collider;
				if (collider != null && EngineHost.Live(collider) && (layerMask & (1 << collider.gameObject.layer)) != 0) {
					found.Add(collider);
				}
			}
			return found;
		}
	}
}
