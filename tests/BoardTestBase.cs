using System;
using Com.Cytavik.Puzzler.Runtime;
using System.IO;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;

// What the board tests share: a fresh game started as the host starts it, then a level started as the player
// starts it (LoadLevelSignal), or a level pasted as the `cb` cheat does; swaps through BoardInputView's taps.
public abstract class BoardTestBase
{
	protected IInjectionBinder _board;

	// Starts the game, then the level of that ordinal (or, with json, that level pasted), and lets the objective
	// floater close itself.
	protected void Start(int ordinal, string json = null)
	{
		PlayerLoop.Reset();
		Context.firstContext = null;
		// A fresh app: the singletons of the last one go with its objects.
		foreach (Type type in new[] { typeof(PuzzlerRootContext), typeof(PuzzlerRootContextView), typeof(GameStatesManager) })
			type.GetField("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
		// and a new install's: no stored session of an earlier test's server, no stored data kept from an earlier app
		string dataPath = Path.Combine(Path.GetTempPath(), "Game-" + GetType().Name);
		if (Directory.Exists(dataPath))
			Directory.Delete(dataPath, true);
		Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", dataPath);
		typeof(Application).GetField("s_persistentDataPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		typeof(PlayerPrefs).GetField("s_values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		TextWriter console = Console.Error;
		Console.SetError(TextWriter.Null);
		try
		{
			Scenes.Register();
			SceneManager.LoadSceneAsync("Root");
			Program.Run(0.5f);
			// lives are kept: each test starts with full ones
			((CrossContext)Context.firstContext).injectionBinder.GetInstance<IPlayerDataModel>().lives = PuzzlerGameConstants.MAX_LIVES;
			BoardScene.StartLevel(ordinal);
			if (json != null)
			{
				LevelLoaderVO loader = ((CrossContext)Context.firstContext).injectionBinder.GetInstance<LevelLoaderVO>();
				loader.LevelLoaderType = LevelLoaderType.Clipboard;
				loader.Clipboard = json;
			}
			Program.Run(1f);
			_board = ((BoardContext)UnityEngine.Object.FindObjectOfType<BoardBootstrap>().context).injectionBinder;
			Program.Run(2.5f);
		}
		finally
		{
			Console.SetError(console);
		}
	}

	protected T Get<T>() { return _board.GetInstance<T>(); }
	protected BoardDataModel Model { get { return Get<BoardDataModel>(); } }
	protected BoardPieceVO Piece(int x, int y) { return Model.BoardVo.GetPieceAtTileExact(x, y); }
	protected int Pieces { get { return Model.BoardVo.PieceList.Count; } }

	protected void Swap(int x1, int y1, int x2, int y2)
	{
		BoardScene.Tap(x1, y1);
		Program.Run(0.2f);
		BoardScene.Tap(x2, y2);
		Program.Run(4f);
		// a cascade of refills can keep the board settling a while longer
		for (int i = 0; i < 60 && (Get<IBoardStateManager>().CurrentState == BoardStateEnum.Settling || Get<IBoardStateManager>().CurrentState == BoardStateEnum.SwitchingPieces); i++)
			Program.Run(0.25f);
	}
}
