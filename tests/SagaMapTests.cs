using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts.com.elroria.Game.LevelMap.Views;
using Com.Cytavik.Puzzler.Runtime;
using Pz.Contexts.GameDataContext.Data.Local;
using Pz.Contexts.GameDataContext.Signals;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[Collection("Contexts")]
public class SagaMapTests
{
	// Starts the game as the host does and gives the root context's binder. When it ran before, this is a restart:
	// the objects are gone and so are the statics a new process would not have.
	static IInjectionBinder Start(Action beforeStart = null)
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		typeof(PuzzlerRootContext).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		typeof(SceneLoader).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		if (beforeStart != null)
			beforeStart();
		TextWriter console = Console.Error;
		Console.SetError(TextWriter.Null);
		try
		{
			Scenes.Register();
			SceneManager.LoadSceneAsync("Root");
			Program.Run(0.5f);
		}
		finally
		{
			Console.SetError(console);
		}
		return PuzzlerRootContext.Instance.injectionBinder;
	}

	// A new player: no progress file, no stored stats.
	static IInjectionBinder StartNewPlayer()
	{
		return Start(() =>
		{
			PersistentFileService.ClearData(PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH);
			new SaveService().ClearPlayerData();
			PlayerPrefs.DeleteKey(PersistenceConstants.LocalStorageKey);
		});
	}

	static void Run(float seconds)
	{
		TextWriter console = Console.Error;
		Console.SetError(TextWriter.Null);
		try { Program.Run(seconds); }
		finally { Console.SetError(console); }
	}

	[Fact]
	public void EpisodesAndLevelsComeFromTheMapBalancing()
	{
		IEpisodesModel episodes = Start().GetInstance<IEpisodesModel>();

		Assert.Equal(8, episodes.Episodes.Count);
		Assert.Equal(new[] { false, false, false, false, true, true, true, true }, episodes.Episodes.Select(e => e.Locked));
		Assert.Equal(Enumerable.Range(16, 15), episodes.GetEpisodeByLevelOrdinal(20).LevelOrdinals);
		Assert.Equal(15, episodes.Levels.Count);
		BalancingLevelNodeVo level = episodes.GetLevelByOrdinal(3);
		Assert.Equal(LevelGoalEnum.Smash, level.Goal);
		Assert.Equal(new[] { 1500, 3000, 4500 }, level.StarThresholds);
		Assert.Equal("Board/Backgrounds/board_background_episode1", episodes.GetEpisodeBoardBackgroundByLevelOrdinal(5));
	}

	[Fact]
	public void LevelProgressIsSavedAndLoadedAfterARestart()
	{
		IInjectionBinder binder = StartNewPlayer();
		IPlayerDataModel player = binder.GetInstance<IPlayerDataModel>();
		Assert.Equal(1, player.GetCurrentLevel());

		player.SetLevelData(new LevelDataVo { Ordinal = 1, Score = 2500, Stars = 2 });
		binder.GetInstance<SaveLocalDataSignal>().Dispatch();

		binder = Start();
		player = binder.GetInstance<IPlayerDataModel>();
		Assert.Equal(2, player.GetLevelDataByOrdinal(1).Stars);
		Assert.Equal(2500, player.GetLevelDataByOrdinal(1).Score);
		Assert.Equal(2, player.GetCurrentLevel());
		Assert.Equal(2, binder.GetInstance<LevelMapProgressHelper>().LastPlayedLevel);

		// A half-written progress file: the start goes on to the welcome screen with a new player's progress.
		binder = Start(() => File.WriteAllText(PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH, "{\"LevelData\":[{\"Ordinal\":1,"));
		Assert.Equal(1, binder.GetInstance<IPlayerDataModel>().GetCurrentLevel());
		Assert.NotNull(GameObject.Find("WelcomeScreenDialog"));
	}

	[Fact]
	public void PlayerStatsStartWithNewPlayerDefaultsAndPersist()
	{
		IPlayerDataModel player = StartNewPlayer().GetInstance<IPlayerDataModel>();
		Assert.Equal(PuzzlerGameConstants.INITIAL_HC, player.hardcurrency);
		Assert.Equal(PuzzlerGameConstants.MAX_LIVES, player.lives);
		Assert.Equal(4, player.Boosters.Boosters.Count);

		player.hardcurrency = 12;
		player.lives = 2;
		player.infiniteLivesTimeStamp = TimeStampUtil.GetCurrentTime() + 600;
		player.Boosters[BoosterKindEnum.Hammer].Count = 3;
		player.SavePlayerData();

		player = Start().GetInstance<IPlayerDataModel>();
		Assert.Equal(12, player.hardcurrency);
		Assert.Equal(2, player.lives);
		Assert.True(player.infiniteLives);
		Assert.Equal(3, player.Boosters[BoosterKindEnum.Hammer].Count);
	}

	[Fact]
	public void ALifeIsGainedWhenItsTimeRunsOut_AndTheTimerTellsTheNext()
	{
		IInjectionBinder binder = StartNewPlayer();
		IPlayerDataModel player = binder.GetInstance<IPlayerDataModel>();
		var seconds = new List<int>();
		binder.GetInstance<UpdatedLifeSignal>().AddListener(seconds.Add);
		player.lives = 3;
		player.lastLife = (uint)(TimeStampUtil.GetCurrentTime() - player.livesCooldown - 10);

		Run(0.1f);

		Assert.Equal(4, player.lives);
		Assert.InRange(seconds.Last(), player.livesCooldown - 11, player.livesCooldown - 10);
		Assert.Equal(4, new SaveService().LoadPlayerData().lives);
	}

	[Fact]
	public void CooldownsAreWrittenAndTheUnexpiredOnesReadAtStart()
	{
		IInjectionBinder binder = StartNewPlayer();
		PlayerCooldownsModel cooldowns = binder.GetInstance<PlayerCooldownsModel>();
		int later = TimeStampUtil.GetCurrentTime() + 600;
		cooldowns.SetInviteCooldown("friend1", later);
		cooldowns.SetInviteCooldown("friend2", TimeStampUtil.GetCurrentTime() - 10);
		cooldowns.SetRequestLifeCooldown("friend3", later);
		binder.GetInstance<WriteLocalPlayerCooldownsSignal>().Dispatch();

		cooldowns = Start().GetInstance<PlayerCooldownsModel>();
		Assert.Equal(new Dictionary<string, int> { { "friend1", later } }, cooldowns.GetAllInviteCooldowns());
		Assert.Equal(new Dictionary<string, int> { { "friend3", later } }, cooldowns.GetAllRequestLifeCooldowns());
	}

	[Fact]
	public void ResetGameClearsProgressAndStats()
	{
		IInjectionBinder binder = StartNewPlayer();
		IPlayerDataModel player = binder.GetInstance<IPlayerDataModel>();
		player.SetLevelData(new LevelDataVo { Ordinal = 1, Score = 1000, Stars = 1 });
		binder.GetInstance<SaveLocalDataSignal>().Dispatch();
		player.hardcurrency = 3;
		player.SavePlayerData();

		binder.GetInstance<ResetGameSignal>().Dispatch();

		Assert.Equal(1, player.GetCurrentLevel());
		Assert.False(File.Exists(PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH));
		player = Start().GetInstance<IPlayerDataModel>();
		Assert.Equal(1, player.GetCurrentLevel());
		Assert.Equal(PuzzlerGameConstants.INITIAL_HC, player.hardcurrency);
	}

	[Fact]
	public void SagaMapStateShowsTheLoadingScreenThenTheMapWithTheProgress()
	{
		IInjectionBinder binder = StartNewPlayer();
		binder.GetInstance<IPlayerDataModel>().SetLevelData(new LevelDataVo { Ordinal = 1, Score = 3500, Stars = 3 });

		GameStatesManager.GetInstance().Push(GameStates.SagaMap);
		Run(0.1f);
		GameObject loading = GameObject.Find("LoadingScreenContext");
		Assert.NotNull(loading);
		Assert.Contains(loading.GetComponentInChildren<TMPro.TextMeshProUGUI>().text,
			new[] { "loadingHint_match", "loadingHint_boosters", "loadingHint_lives" }.Select(id => Localize.Text(id)));
		Run(3f);

		Assert.False(loading.activeSelf);
		Assert.Equal(GameStates.SagaMap, GameStatesManager.GetInstance().currentState);
		Assert.Equal(8, UnityEngine.Object.FindObjectsOfType<EpisodeView>().Length);
		LevelNodeView[] nodes = UnityEngine.Object.FindObjectsOfType<LevelNodeView>();
		Assert.Equal(new[] { LevelStatusEnum.COMPLETED, LevelStatusEnum.CURRENT }.Concat(Enumerable.Repeat(LevelStatusEnum.LOCKED, 13)),
			nodes.OrderBy(n => n.name.Length).ThenBy(n => n.name).Select(n => n.Status));

		ILevelDataModel levelData = binder.GetInstance<ILevelDataModel>();
		GameObject.Find("LevelNode 2").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Assert.Null(levelData.SelectedLevel);
		// The level is selected and the start dialog asked for (its template comes with the dialogs)
		Record.Exception(() => GameObject.Find("LevelNode 1").GetComponent<UnityEngine.UI.Button>().onClick.Invoke());
		Assert.Equal(2, levelData.SelectedLevel.Id);
	}

	[Fact]
	public void AfterAWinTheMapEarnsTheStarsAndWalksToTheUnlockedLevel()
	{
		IInjectionBinder binder = StartNewPlayer();
		// As a won first level leaves them (SaveBoardProgressCommand)
		binder.GetInstance<IPlayerDataModel>().SetLevelData(new LevelDataVo { Ordinal = 1, Score = 2100, Stars = 2 });
		LevelMapProgressHelper progress = binder.GetInstance<LevelMapProgressHelper>();
		progress.LastPlayedLevel = 1;
		progress.GotStars = true;
		progress.UnlockNext = true;

		GameStatesManager.GetInstance().Push(GameStates.SagaMap);
		Run(5f);

		LevelNodeView[] nodes = UnityEngine.Object.FindObjectsOfType<LevelNodeView>().OrderBy(n => n.name).ToArray();
		Assert.Equal(LevelStatusEnum.COMPLETED, nodes[0].Status);
		Assert.Equal("star_2", nodes[0].GetComponentInChildren<SkeletonAnimation>().state.GetCurrent(0).AnimationName);
		Assert.Equal(LevelStatusEnum.CURRENT, nodes[1].Status);
		Assert.Equal(2, UnityEngine.Object.FindObjectOfType<AvatarView>().currentPosition);
		Assert.Equal(2, binder.GetInstance<ILevelDataModel>().SelectedLevel.Id);
		Assert.False(progress.UnlockNext);
	}

	[Fact]
	public void LoadingHintsArePickedFromTheLastByTheirFrequency()
	{
		var loader = new XmlLoadingHintLoader { ResourcesService = Start().GetInstance<IResourcesService>() };
		var picks = Enumerable.Range(0, 300).Select(i => loader.LoadHintData()).ToList();

		Assert.All(picks, hint => Assert.True(hint.level <= 10));
		Assert.InRange(picks.Count(h => h.textId == "loadingHint_lives"), 110, 200);
		Assert.InRange(picks.Count(h => h.textId == "loadingHint_boosters"), 40, 110);
		Assert.InRange(picks.Count(h => h.textId == "loadingHint_match"), 40, 110);
		Assert.Equal("LoadingScreen/Hints/hint_match", picks.First(h => h.textId == "loadingHint_match").spritePath);
	}
	[Fact]
	public void TheServersSplitRunGroupGivesTheMapItsLevelVariant()
	{
		GameServer server = new GameServer(0);
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Start().ToString());
		try
		{
			IInjectionBinder binder = StartNewPlayer();
			SplitrunManager splitruns = binder.GetInstance<SplitrunManager>();
			for (int i = 0; i < 500 && splitruns.GetAllSplitruns().Count == 0; i++)
			{
				Run(0.05f);
				System.Threading.Thread.Sleep(10);
			}
			// the stand-in's first player is in group A, whose level 2 is the map balancing's second version
			Assert.Equal(new[] { "LEVEL_2_MOVES:A" }, splitruns.GetAllSplitruns());
			Assert.Equal(new[] { 1, 2, 1 }, new[] { 1, 2, 3 }.Select(l => binder.GetInstance<IEpisodesModel>().GetLevelByOrdinal(l).Version));
		}
		finally
		{
			server.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
		}
	}
}
