// Stands in for the Unity engine, which no registry serves: Mathf, Random, Debug, the camera's
// plain pinhole projection, lights, canvas groups, animator parameters, the cursor, text assets,
// and sound, which prints the clip it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Mathf {
		public static float Clamp(float value, float min, float max) {
			return value < min ? min : (value > max ? max : value);
		}

		public static int Clamp(int value, int min, int max) {
			return value < min ? min : (value > max ? max : value);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The maximum is left out.
		/// </summary>
		public static int Range(int min, int max) {
			return max > min ? generator.Next(min, max) : min;
		}

		/// <summary>
		/// The maximum is included.
		/// </summary>
		public static float Range(float min, float max) {
			return min + (float)(generator.NextDouble() * (max - min));
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}

	public static class Cursor {
		public static bool visible { get; set; } = true;
	}

	public class Camera : Behaviour {
		const float fieldOfView = 60f;
		const float pixelWidth = 1920f;
		const float pixelHeight = 1080f;

		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (Component component in EngineHost.components) {
					if (component is Camera && EngineHost.Live(component) && component.gameObject.tag == "MainCamera") {
						return (Camera)component;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Pixels from the bottom left; z is the depth in front of the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = pixelHeight * 0.5f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(pixelWidth * 0.5f + local.x * focal / local.z, pixelHeight * 0.5f + local.y * focal / local.z, local.z);
		}
	}

	public enum LightShadows {
		None,
		Hard,
		Soft,
	}

	public class Light : Behaviour {
		public LightShadows shadows = LightShadows.Soft;
	}

	public class CanvasGroup : Behaviour {
		public float alpha = 1f;
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}

		public float GetFloat(string name) {
			float value;
			floats.TryGetValue(name, out value);
			return value;
		}
	}

	public class TextAsset : Object {
		public string text { get; }

		public TextAsset(string text) {
			this.text = text;
		}
	}

	public class AudioClip : Object {
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name };
		}
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("Sound: " + clip.name);
		}
	}
}
