// Stands in for the Unity engine's UI, which no registry serves. Text is the screen: a change of an
// active Text prints one line, the object's path and the text without its rich-text tags.
// Dropdown clamps its value to the options and fires onValueChanged only when the value changes.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine.UI {

	public class Text : Behaviour {
		string content = "";

		public string text {
			get { return content; }
			set {
				if (value == content) {
					return;
				}
				content = value;
				if (EngineHost.Live(this)) {
					Console.WriteLine(PathOf(transform) + ": " + Regex.Replace(value, "<[^>]*>", ""));
				}
			}
		}

		static string PathOf(Transform node) {
			return node.parent ? PathOf(node.parent) + "/" + node.name : node.name;
		}
	}

	public class Dropdown : Behaviour {
		public class OptionData {
			public string text;

			public OptionData(string text) {
				this.text = text;
			}
		}

		public class DropdownEvent {
			readonly List<Action<int>> listeners = new List<Action<int>>();

			public void AddListener(Action<int> call) {
				listeners.Add(call);
			}

			internal void Invoke(int value) {
				foreach (Action<int> call in listeners.ToArray()) {
					call(value);
				}
			}
		}

		int current;
		public List<OptionData> options = new List<OptionData>();
		public DropdownEvent onValueChanged = new DropdownEvent();

		public int value {
			get { return current; }
			set {
				int clamped = Mathf.Clamp(value, 0, Math.Max(options.Count - 1, 0));
				if (clamped != current) {
					current = clamped;
					onValueChanged.Invoke(current);
				}
			}
		}
	}
}
