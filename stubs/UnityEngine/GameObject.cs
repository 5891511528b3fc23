// Stands in for the Unity engine, which no registry serves: GameObject and its components. An object
// made with EngineHost.Prefab, and all below it, is outside the scene: it gets no messages.
using System.Collections.Generic;

namespace UnityEngine {

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool inScene;
		internal uint netId;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			Attach(transform);
			EngineHost.objects.Add(this);
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			active = value;
			if (value) {
				EngineHost.Awaken(this);
			}
		}

		public T GetComponent<T>() {
			foreach (Component component in components) {
				if (component is T) {
					return (T)(object)component;
				}
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			Attach(component);
			EngineHost.Awaken(this);
			return component;
		}

		internal void Attach(Component component) {
			component.owner = this;
			components.Add(component);
			EngineHost.components.Add(component);
		}

		/// <summary>
		/// "/A/B" starts at a root named A, "A/B" at any object named A; only active objects are found.
		/// </summary>
		public static GameObject Find(string name) {
			bool rooted = name.StartsWith("/");
			string[] parts = name.TrimStart('/').Split('/', 2);
			foreach (GameObject gameObject in EngineHost.objects.ToArray()) {
				if (!gameObject.inScene || gameObject.name != parts[0] || (rooted && gameObject.transform.parent)) {
					continue;
				}
				Transform found = parts.Length > 1 ? gameObject.transform.Find(parts[1]) : gameObject.transform;
				if (found && found.gameObject.activeInHierarchy) {
					return found.gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject {
			get { return owner; }
		}

		public Transform transform {
			get { return owner.transform; }
		}

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() {
			return owner.GetComponent<T>();
		}

		/// <summary>
		/// Depth first, this object first; inactive objects are left out.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			var found = new List<T>();
			Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform node, List<T> found) {
			if (!node.gameObject.activeInHierarchy) {
				return;
			}
			foreach (Component component in node.gameObject.components) {
				if (component is T) {
					found.Add((T)(object)component);
				}
			}
			foreach (Transform child in node) {
				Collect(child, found);
			}
		}
	}

	public class Behaviour : Component {
	}
}
