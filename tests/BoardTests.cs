using System;
using System.IO;
using System.Linq;
using Com.Cytavik.Puzzler.Runtime;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The board played through the host's Board scene and BoardContext's own wiring: the level is started as the
// player starts it (LoadLevelSignal), the player's taps go through BoardInputView.
[Collection("Contexts")]
public class BoardTests
{
	IInjectionBinder _board;

	// Starts the game, then the level of that ordinal (or, with json, that level pasted as the `cb` cheat does),
	// and closes the objective floater as its close button would.
	void Start(int ordinal, string json = null)
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "Game-BoardTests"));
		TextWriter console = Console.Error;
		Console.SetError(TextWriter.Null);
		try
		{
			Scenes.Register();
			SceneManager.LoadSceneAsync("Root");
			Program.Run(0.5f);
			BoardScene.StartLevel(ordinal);
			if (json != null)
			{
				LevelLoaderVO loader = ((CrossContext)Context.firstContext).injectionBinder.GetInstance<LevelLoaderVO>();
				loader.LevelLoaderType = LevelLoaderType.Clipboard;
				loader.Clipboard = json;
			}
			Program.Run(1f);
			_board = ((BoardContext)UnityEngine.Object.FindObjectOfType<BoardBootstrap>().context).injectionBinder;
			Get<IBoardStateManager>().Release(BoardStateEnum.ShowingObjective);
			GameStatesManager.GetInstance().Pop();
			Program.Run(1f);
		}
		finally
		{
			Console.SetError(console);
		}
	}

	T Get<T>() { return _board.GetInstance<T>(); }
	BoardDataModel Model { get { return Get<BoardDataModel>(); } }

	[Fact]
	public void ALevelLoadsAndSetsUpFromItsFile()
	{
		Start(2);
		Assert.Equal(7, Model.BoardVo.Width);
		Assert.Equal(7, Model.BoardVo.Height);
		Assert.Equal(25, Model.MovesLeft);
		Assert.Equal(BoardStateEnum.Idle, Get<IBoardStateManager>().CurrentState);
		Console.WriteLine(BoardScene.Describe());
	}
}
