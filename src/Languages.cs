using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's texts in DataBase.language, read from lines "id, English, Chinese" split by tabs;
/// lines starting with # are comments.
/// </summary>
public class Languages : MonoBehaviour {

	public static Languages singleton;
	public TextAsset textsFile;
	Dictionary<int, string>[] texts = { new Dictionary<int, string>(), new Dictionary<int, string>() };

	void Awake() {
		singleton = this;
	}

	void Start () {
		foreach (string line in textsFile.text.Split('\n')) {
			string[] parts = line.TrimEnd('\r').Split('\t');
			if(parts.Length == 3 && !line.StartsWith("#")) {
				texts[0][int.Parse(parts[0])] = parts[1];
				texts[1][int.Parse(parts[0])] = parts[2];
			}
		}
	}

	public Dictionary<int, string> currentText {
		get {
			return texts[DataBase.dataBaseScript.language];
		}
	}
}
