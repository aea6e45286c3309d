// The host: plays the Unity player's part for the game's script layer. It builds the scenes the code expects,
// runs the player loop and reads typed commands on standard input; everything else is the game's own code.
using System;
using System.Globalization;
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
					Run(float.Parse(words[1], CultureInfo.InvariantCulture), true);
					break;
				case "click":
					Click(string.Join(" ", words, 1, words.Length - 1));
					Run(0.2f);
					break;
				case "tap":
					BoardScene.Tap(int.Parse(words[1]), int.Parse(words[2]));
					Run(0.2f);
					break;
				case "screen":
					Console.WriteLine(Screen());
					break;
				default:
					Console.WriteLine("commands: click <name>, tap <column> <row>, wait <seconds>, screen, quit");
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

	static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		UnityEngine.UI.Button button = target != null ? target.GetComponent<UnityEngine.UI.Button>() : null;
		if (button == null)
			Console.WriteLine("no button " + name);
		else
			button.onClick.Invoke();
	}

	// The active objects that show a text, with their texts.
	public static string Screen()
	{
		var text = new StringBuilder();
		foreach (UnityEngine.UI.Text label in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
			text.AppendLine(label.gameObject.name + ": " + label.text);
		foreach (TMPro.TMP_Text label in UnityEngine.Object.FindObjectsOfType<TMPro.TMP_Text>())
			text.AppendLine(label.gameObject.name + ": " + label.text);
		return text.ToString();
	}
}
