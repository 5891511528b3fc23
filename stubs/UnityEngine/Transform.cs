// Stands in for the Unity engine, which no registry serves: Transform, with local position and
// rotation under its parent and the world values worked out from them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Vector3 position {
			get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value; }
		}

		public Quaternion rotation {
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Keeps the world pose; the object joins or leaves the scene with its new parent.
		/// </summary>
		public void SetParent(Transform newParent) {
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Attach(newParent);
			position = worldPosition;
			rotation = worldRotation;
			if (newParent) {
				if (newParent.gameObject.inScene) {
					EngineHost.Enter(gameObject);
				} else {
					EngineHost.Leave(gameObject);
				}
			}
		}

		internal void Attach(Transform newParent) {
			Detach();
			parentTransform = newParent;
			if (newParent) {
				newParent.children.Add(this);
			}
		}

		internal void Detach() {
			if (parentTransform) {
				parentTransform.children.Remove(this);
			}
			parentTransform = null;
		}

		/// <summary>
		/// A child by name, or a path "A/B" of children; inactive children are found too.
		/// </summary>
		public Transform Find(string path) {
			Transform node = this;
			foreach (string part in path.Split('/')) {
				node = node.children.Find(child => child.name == part);
				if (!node) {
					return null;
				}
			}
			return node;
		}

		public IEnumerator GetEnumerator() {
			return children.ToArray().GetEnumerator();
		}

		public Vector3 TransformPoint(Vector3 point) {
			return position + rotation * point;
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}

		public void Rotate(Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers);
		}
	}
}
