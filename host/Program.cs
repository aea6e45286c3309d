// The host: plays the Unity player's part for the game's script layer. It builds the scenes the code expects,
// runs the player loop and reads typed commands on standard input; everything else is the game's own code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	const float FrameTime = 1f / 30f;

	public static void Main(string[] args)
	{
		Scenes.Register();
		SceneManager.LoadSceneAsync("Root");
		Run(0.5f);

		string line;
		while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			switch (words[0])
			{
				case "quit":
					PlayerLoop.Reset();
					return;
				case "wait":
					float seconds;
					if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
						goto default;
					Run(seconds, true);
					break;
				case "click":
					Click(string.Join(" ", words, 1, words.Length - 1));
					Run(0.2f);
					break;
				case "tap":
					int column, row;
					if (words.Length < 3 || !int.TryParse(words[1], out column) || !int.TryParse(words[2], out row))
						goto default;
					BoardScene.Tap(column, row);
					Run(0.2f);
					break;
				case "key":
					KeyCode key;
					if (words.Length < 2 || !Enum.TryParse(words[1], out key))
						goto default;
					PlayerLoop.PressKey(key);
					Run(0.2f);
					break;
				case "level":
					int ordinal;
					if (words.Length < 2 || !int.TryParse(words[1], out ordinal))
						goto default;
					BoardScene.StartLevel(ordinal);
					Run(1f);
					break;
				case "cheat":
					if (words.Length < 2)
						goto default;
					BoardScene.Cheat(words[1], words.Skip(2).ToArray());
					Run(0.2f);
					break;
				case "screen":
					Console.WriteLine(Screen());
					break;
				default:
					Console.WriteLine("commands: click <name>, tap <column> <row>, key <KeyCode>, level <ordinal>, cheat <name> [args], wait <seconds>, screen, quit");
					break;
			}
		}
		PlayerLoop.Reset();
	}

	// Runs the player loop for the given game time (in real time too, as a player does, when asked: the game server answers in real time).
	public static void Run(float seconds, bool realTime = false)
	{
		for (float t = 0; t < seconds; t += FrameTime)
		{
			PlayerLoop.Frame(FrameTime);
			if (realTime)
				System.Threading.Thread.Sleep((int)(FrameTime * 1000));
		}
	}

	// The button (or toggle) of that name in the open windows, the top one first; else, while no open window's blocker
	// covers the screen (a player can touch only the dialogs then), any active one in the scene.
	static void Click(string name)
	{
		GameObject target = null;
		List<GameObject> windows = OpenWindows();
		for (int i = windows.Count - 1; i >= 0 && target == null; i--)
			target = FindActive(windows[i].transform, name);
		if (target == null && !windows.Exists(w => w.GetComponent<Com.ElroRia.CasualUI.Window>()?.IsBlockerEnabled == true))
			target = GameObject.Find(name);
		UnityEngine.UI.Button button = target != null ? target.GetComponent<UnityEngine.UI.Button>() : null;
		UnityEngine.UI.Toggle toggle = target != null ? target.GetComponent<UnityEngine.UI.Toggle>() : null;
		if (button != null)
			button.onClick.Invoke();
		else if (toggle != null)
			toggle.isOn = !toggle.isOn;
		else
			Console.WriteLine("no button " + name);
	}

	static GameObject FindActive(Transform parent, string name)
	{
		foreach (Transform child in parent)
		{
			if (!child.gameObject.activeSelf)
				continue;
			if (child.name == name && (child.GetComponent<UnityEngine.UI.Button>() != null || child.GetComponent<UnityEngine.UI.Toggle>() != null))
				return child.gameObject;
			GameObject found = FindActive(child, name);
			if (found != null)
				return found;
		}
		return null;
	}

	// The windows the casual UI shows: the children of its layers (the canvas's children), lowest layer first.
	static List<GameObject> OpenWindows()
	{
		var windows = new List<GameObject>();
		Com.ElroRia.CasualUI.CasualUIManager ui = UnityEngine.Object.FindObjectOfType<Com.ElroRia.CasualUI.CasualUIManager>();
		if (ui == null || ui.Canvas == null)
			return windows;
		foreach (Transform layer in ui.Canvas.transform)
			foreach (Transform window in layer)
				if (window.gameObject.activeInHierarchy)
					windows.Add(window.gameObject);
		return windows;
	}

	// The open windows (layer / name) with their shown texts and buttons, then the other active texts.
	public static string Screen()
	{
		var text = new StringBuilder();
		var shown = new HashSet<GameObject>();
		foreach (GameObject window in OpenWindows())
		{
			text.AppendLine("[" + window.transform.parent.name + "] " + window.name);
			Describe(window.transform, "  ", text, shown);
		}
		foreach (UnityEngine.UI.Text label in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
			if (!shown.Contains(label.gameObject) && !string.IsNullOrEmpty(label.text))
				text.AppendLine(label.gameObject.name + ": " + label.text);
		foreach (TMPro.TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMPro.TMP_Text>())
			if (!shown.Contains(label.gameObject) && !string.IsNullOrEmpty(label.text))
				text.AppendLine(label.gameObject.name + ": " + label.text);
		text.Append(MapScenes.Describe());
		string board = BoardScene.Describe();
		if (board != null)
			text.Append(board);
		return text.ToString();
	}

	static void Describe(Transform parent, string indent, StringBuilder text, HashSet<GameObject> shown)
	{
		foreach (Transform child in parent)
		{
			GameObject go = child.gameObject;
			if (!go.activeSelf)
				continue;
			shown.Add(go);
			string label = Label(go);
			if (go.GetComponent<UnityEngine.UI.Button>() != null)
				text.AppendLine(indent + "button " + go.name + (label != null ? ": " + label : ""));
			else if (go.GetComponent<UnityEngine.UI.Toggle>() != null)
				text.AppendLine(indent + "toggle " + go.name + (go.GetComponent<UnityEngine.UI.Toggle>().isOn ? " (on)" : " (off)") + (label != null ? ": " + label : ""));
			else if (label != null && go.transform.parent.GetComponent<UnityEngine.UI.Button>() == null && go.transform.parent.GetComponent<UnityEngine.UI.Toggle>() == null)
				text.AppendLine(indent + go.name + ": " + label);
			if (go.GetComponent<StarsBarView>() != null)
				text.AppendLine(indent + "stars: " + go.GetComponent<StarsBarView>().StarsCount);
			Describe(child, indent, text, shown);
		}
	}

	// The text an object shows: its own, or its button's label child
	static string Label(GameObject go)
	{
		string own = Text(go);
		if (own != null || (go.GetComponent<UnityEngine.UI.Button>() == null && go.GetComponent<UnityEngine.UI.Toggle>() == null))
			return own;
		foreach (Transform child in go.transform)
			if (child.gameObject.activeSelf && Text(child.gameObject) != null)
				return Text(child.gameObject);
		return null;
	}

	static string Text(GameObject go)
	{
		string s = go.GetComponent<UnityEngine.UI.Text>()?.text ?? go.GetComponent<TMPro.TMP_Text>()?.text ?? go.GetComponent<UnityEngine.UI.InputField>()?.text;
		return string.IsNullOrEmpty(s) ? null : s;
	}
}
