// The scenes the game's code expects, holding only the GameObjects and components the code looks up.
using UnityEngine;
using UnityEngine.Audio;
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
		Resources.RegisterAsset("Audio/PuzzlerAudioMixer", BuildMixer);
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

		// The mixer's clip players, one per channel, each in its mixer group
		GameObject audio = new GameObject("Audio");
		AudioMixer mixer = Resources.Load<AudioMixer>("Audio/PuzzlerAudioMixer");
		string[,] channels = { { "Notification", "notifications_channel" }, { "UI", "ui_channel" }, { "Music", "music_one_channel" }, { "GFX", "game_play_fx_channel" }, { "CreatureFX", "creature_fx_channel" } };
		for (int i = 0; i < channels.GetLength(0); i++)
		{
			GameObject player = new GameObject(channels[i, 0]);
			player.transform.SetParent(audio.transform);
			player.AddComponent<AudioSource>().outputAudioMixerGroup = mixer.FindMatchingGroups(channels[i, 1])[0];
			player.AddComponent<AudioClipComponent>();
		}
		Object.DontDestroyOnLoad(audio);

		new GameObject("PuzzlerRootContext").AddComponent<PuzzlerRootContextView>();
		new GameObject("GameStatesManager").AddComponent<GameStatesManager>()._initialState = Com.Cytavik.Puzzler.Runtime.GameStates.Root;
	}

	// The mixer asset: the volumes SoundEntitySystem sets are its groups' exposed volumes (the notifications have none)
	static AudioMixer BuildMixer()
	{
		AudioMixer mixer = new AudioMixer { name = "PuzzlerAudioMixer" };
		mixer.ExposeVolume("music_one_channel", "MusicVolume");
		mixer.ExposeVolume("ui_channel", "UIVolume");
		mixer.ExposeVolume("game_play_fx_channel", "GamePlayFxVolume");
		mixer.ExposeVolume("creature_fx_channel", "CreatureFxVolume");
		return mixer;
	}
}
