// The scenes the game's code expects, holding only the GameObjects and components the code looks up.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static void Register()
	{
		SceneManager.RegisterScene("Root", BuildRoot);
		Resources.RegisterPrefab("Audio/AudioPrefab", () => { GameObject clipPlayer = new GameObject("AudioPrefab"); clipPlayer.AddComponent<AudioSource>(); clipPlayer.AddComponent<AudioClipComponent>(); return clipPlayer; });
		UiPrefabs.Register();
		MapScenes.Register();
		BoardScene.Register();
	}

	static void BuildRoot()
	{
		// The UI manager with its canvas (tagged as CasualUIManager looks it up)
		GameObject ui = new GameObject("CasualUIManager");
		ui.AddComponent<Com.ElroRia.CasualUI.CasualUIManager>();
		GameObject canvas = new GameObject("Canvas");
		canvas.tag = "CasualUICanvas";
		canvas.AddComponent<Canvas>();
		canvas.transform.SetParent(ui.transform);

		// The mixer's clip players, one per channel
		GameObject audio = new GameObject("Audio");
		foreach (string channel in new[] { "Notification", "UI", "Music", "GFX", "CreatureFX" })
		{
			GameObject player = new GameObject(channel);
			player.transform.SetParent(audio.transform);
			player.AddComponent<AudioSource>();
			player.AddComponent<AudioClipComponent>();
		}
		Object.DontDestroyOnLoad(audio);

		new GameObject("PuzzlerRootContext").AddComponent<PuzzlerRootContextView>();
		new GameObject("GameStatesManager").AddComponent<GameStatesManager>()._initialState = Com.Cytavik.Puzzler.Runtime.GameStates.Root;
	}
}
