using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Com.Cytavik.Puzzler.Runtime;
using Com.ElroRia.CasualUI;
using Pz.Contexts.GameDataContext.Data.Local;
using strange.extensions.context.impl;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// A new player's path as the host plays it: welcome screen, level 1 won, restart, the map with the progress.
[Collection("Contexts")]
public class ProgressFlowTests
{
	// Starts the app as a new process would: the last one's objects, singletons and registered cheats are gone.
	static void Start()
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		foreach (Type type in new[] { typeof(PuzzlerRootContext), typeof(PuzzlerRootContextView), typeof(GameStatesManager), typeof(SceneLoader) })
			type.GetField("_instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		((System.Collections.IList)typeof(Opencoding.CommandHandlerSystem.CommandHandlers)
			.GetField("s_handlers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
		Scenes.Register();
		SceneManager.LoadSceneAsync("Root");
		Program.Run(0.5f);
	}

	static void Press(string window, string action)
	{
		CasualUIManager.Instance.GetOpenWindow(window).GetComponent<Window>().GetAction<IActionButton>(action).Invoke();
	}

	[Fact]
	public void ANewPlayerWinsTheFirstLevelAndAfterARestartTheMapShowsIt()
	{
		var server = new GameServer(0);
		server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
		TextWriter console = Console.Error;
		Console.SetError(TextWriter.Null);
		try
		{
			PersistentFileService.ClearData(PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH);
			new SaveService().ClearPlayerData();
			PlayerPrefs.DeleteKey(PersistenceConstants.LocalStorageKey);
			Start();

			Press("WelcomeScreenDialog", "Play");
			Program.Run(3f);
			Assert.Equal(GameStates.Board, GameStatesManager.GetInstance().currentState);
			Assert.Contains("ran winLevel", Opencoding.CommandHandlerSystem.CommandHandlers.Run("winLevel"));
			Program.Run(1f);
			CasualUIManager.Instance.GetOpenWindow("WinDialog").GetComponent<Window>().Close();
			Program.Run(1f);
			// Up to level 4 a won level's close goes straight on to the next level (WinState.OnClose)
			ILevelDataModel levels = PuzzlerRootContext.Instance.injectionBinder.GetInstance<ILevelDataModel>();
			Assert.Equal(2, levels.SelectedLevel.Id);

			Start();
			IPlayerDataModel player = PuzzlerRootContext.Instance.injectionBinder.GetInstance<IPlayerDataModel>();
			Assert.Equal(3, player.GetLevelDataByOrdinal(1).Stars);
			Press("WelcomeScreenDialog", "Play");
			Program.Run(4f);
			Assert.Equal(GameStates.SagaMap, GameStatesManager.GetInstance().currentState);
			LevelNodeView[] nodes = UnityEngine.Object.FindObjectsOfType<LevelNodeView>().OrderBy(n => n.name).ToArray();
			Assert.Equal(new[] { LevelStatusEnum.COMPLETED, LevelStatusEnum.CURRENT, LevelStatusEnum.LOCKED },
				nodes.Take(3).Select(n => n.Status));
			Assert.Equal("star_3_idle", nodes[0].GetComponentInChildren<SkeletonAnimation>().state.GetCurrent(0).AnimationName);
		}
		finally
		{
			PlayerLoop.Reset();
			Console.SetError(console);
			server.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
		}
	}
}
