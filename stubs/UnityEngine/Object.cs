// Stands in for the Unity engine, which no registry serves: the object model. A destroyed object
// is Unity's null (== null, false in if(obj)); Instantiate clones a whole hierarchy with its
// components' serialized fields and points references inside the clone at the cloned parts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool(Object obj) {
			return !(obj is null) && !obj.destroyed;
		}

		public override bool Equals(object other) {
			return ReferenceEquals(this, other) || (other == null && destroyed);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns only the name, whereas Unity's ToString adds the type in parentheses, as in
		/// "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() {
			return name;
		}

		public static T Instantiate<T>(T original) where T : Object {
			GameObject source = SourceOf(original);
			return Clone(original, source.transform.position, source.transform.rotation);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			return Clone(original, position, rotation);
		}

		/// <summary>
		/// As in Unity, the object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			EngineHost.doomed.Add(obj);
		}

		internal static void DestroyNow(Object obj) {
			if (!obj) {
				return;
			}
			GameObject gameObject = obj as GameObject;
			if (gameObject) {
				gameObject.transform.Detach();
				DestroyTree(gameObject);
			} else {
				Component component = (Component)obj;
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				EngineHost.Forget(component);
			}
		}

		static void DestroyTree(GameObject gameObject) {
			foreach (Transform child in gameObject.transform) {
				DestroyTree(child.gameObject);
			}
			foreach (Component component in gameObject.components) {
				component.destroyed = true;
				EngineHost.Forget(component);
			}
			gameObject.destroyed = true;
			EngineHost.objects.Remove(gameObject);
		}

		static GameObject SourceOf(Object original) {
			GameObject gameObject = original as GameObject;
			return gameObject ? gameObject : ((Component)original).gameObject;
		}

		static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = CloneTree(SourceOf(original), null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					CopyFields(pair.Key, pair.Value, map);
				}
			}
			EngineHost.Enter(copy);
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map) {
			GameObject copy = new GameObject(parent ? source.name : source.name + "(Clone)", false);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.active = source.activeSelf;
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components) {
				if (!(component is Transform)) {
					Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
					copy.Attach(clone);
					map[component] = clone;
				}
			}
			foreach (Transform child in source.transform) {
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		// Engine components keep all their state; game scripts keep what Unity serializes, their
		// public fields. The base classes below Component hold only the engine's bookkeeping.
		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType) {
				bool engine = type.Assembly == typeof(Object).Assembly;
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Copies every public field of a game script, including readonly,
					// [NonSerialized] and dictionary or delegate fields, but no private
					// [SerializeField] field. Unity's serializer does the opposite in each of
					// these cases.
					if (engine || field.IsPublic) {
						field.SetValue(to, Remap(field.GetValue(from), map));
					}
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map) {
			if (value is Object) {
				object mapped;
				return map.TryGetValue(value, out mapped) ? mapped : value;
			}
			if (value is Array) {
				Array array = (Array)((Array)value).Clone();
				for (int i = 0; i < array.Length; i++) {
					array.SetValue(Remap(array.GetValue(i), map), i);
				}
				return array;
			}
			if (value is IList || value is IDictionary) {
				object copy = Activator.CreateInstance(value.GetType());
				if (value is IList) {
					foreach (object item in (IList)value) {
						((IList)copy).Add(Remap(item, map));
					}
				} else {
					foreach (DictionaryEntry entry in (IDictionary)value) {
						((IDictionary)copy)[entry.Key] = Remap(entry.Value, map);
					}
				}
				return copy;
			}
			// Instances of plain classes come back as they are, so the clone shares them with the
			// original. Unity instead gives a clone its own copy of [Serializable] class fields.
			return value;
		}
	}
}
