// The scenes the game's code expects, holding only the GameObjects and components the code looks up.
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Scenes
{
	public static void Register()
	{
		SceneManager.RegisterScene("Root", BuildRoot);
		// The pooled sound object SoundEntitySystem plays its effects on
		Resources.RegisterPrefab("Audio/AudioPrefab", () =>
		{
			GameObject go = new GameObject("AudioPrefab");
			go.AddComponent<AudioSource>();
			go.AddComponent<AudioClipComponent>();
			return go;
		});
		UiPrefabs.Register();
		MapScenes.Register();
		BoardScene.Register();
	}

	static void BuildRoot()
	{
		// The UI manager with its canvas (tagged as CasualUIManager looks it up)
		GameObject ui = new GameObject("CasualUIManager");
		UiPrefabs.Wire(ui.AddComponent<Com.ElroRia.CasualUI.CasualUIManager>());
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
