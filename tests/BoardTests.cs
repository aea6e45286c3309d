using System;
using System.IO;
using System.Linq;
using Com.Cytavik.Puzzler.Runtime;
using Pz.Contexts.GameDataContext.Data.Local;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The board played through the host's Board scene and BoardContext's own wiring: the level is started as the
// player starts it (LoadLevelSignal), the player's taps go through BoardInputView.
[Collection("Contexts")]
public class BoardTests : BoardTestBase
{
	// A level file in the format the levels ship in: one row of cells a string (r g b y o: plain pieces, h: a red
	// horizontal line piece, c: chocolate, x: the creature, ?: random), a spawner over each column, gravity down.
	static string Level(int moves, string goal, int goalValue, params string[] rows)
	{
		string[] names = { "TILE", "DIRECTION_DOWN", "SPAWNER_DOWN", "RANDOM", "ELEMENT_RED", "ELEMENT_GREEN", "ELEMENT_BLUE",
			"ELEMENT_YELLOW", "ELEMENT_ORANGE", "ELEMENT_RED_HORIZONTAL", "CHOCOLATE", "CREATURE" };
		const string letters = "?rgbyohcx";
		var indices = new System.Collections.Generic.List<int>();
		var random = new System.Collections.Generic.List<int>();
		int width = rows[0].Length;
		for (int i = 0; i < width * rows.Length; i++)
		{
			indices.AddRange(new[] { 0, i, 1, i });
			if (i < width)
				indices.AddRange(new[] { 2, i });
			int element = letters.IndexOf(rows[i / width][i % width]) + 3;
			(element == 3 ? random : indices).AddRange(new[] { element, i });
		}
		return "[{\"type\":\"version\",\"data\":3},{\"type\":\"level\",\"data\":[{\"type\":\"randomConfig\",\"data\":{\"name\":\"ElementNames.RANDOM\",\"elements\":"
			+ "[[\"ElementNames.ELEMENT_RED\",1],[\"ElementNames.ELEMENT_GREEN\",1],[\"ElementNames.ELEMENT_BLUE\",1],[\"ElementNames.ELEMENT_YELLOW\",1],[\"ElementNames.ELEMENT_ORANGE\",1]]}},"
			+ "{\"type\":\"stars\",\"data\":[100,200,300]},{\"type\":\"moves\",\"data\":" + moves + "},{\"type\":\"layout\",\"data\":{\"w\":" + width + ",\"h\":" + rows.Length
			+ ",\"indices\":[" + string.Join(",", indices) + "],\"elements\":[" + string.Join(",", names.Select(n => "\"ElementNames." + n + "\""))
			+ "],\"randomElementsIndices\":[" + string.Join(",", random) + "]}},{\"type\":\"goals\",\"data\":[{\"name\":\"" + goal + "\",\"goalValue\":" + goalValue
			+ ",\"crystalsOnBoardInitially\":0}]}]}]";
	}

	// One swap makes a red row at row 2 (columns 0-2); (0,0)-(1,0) matches nothing.
	static readonly string[] OneMatch = { "rgbyo", "gbyor", "rrgby", "byrog", "yobgx" };


	[Fact]
	public void AShippedLevelLoadsAndSetsUpFromItsFile()
	{
		Start(2);
		Assert.Equal(7, Model.BoardVo.Width);
		Assert.Equal(7, Model.BoardVo.Height);
		Assert.Equal(25, Model.MovesLeft);
		Assert.Equal(3, Model.ObjectivesLeft);
		Assert.Equal(BoardStateEnum.Idle, Get<IBoardStateManager>().CurrentState);
		Assert.Contains("moves left: 25 of 25", BoardScene.Describe());
	}

	[Fact]
	public void TheFirstLevelsTutorialHoldsTheBoardUntilItsDialogIsClosed()
	{
		Start(1);
		Assert.NotNull(GameObject.Find("TutorialDialog"));
		Assert.Equal(BoardStateEnum.ShowingTutorial, Get<IBoardStateManager>().CurrentState);
		SkinnedMeshRenderer creature = UnityEngine.Object.FindObjectOfType<SkinnedMeshRenderer>();
		Assert.False(creature.enabled);
		Click("Play");
		Assert.Null(GameObject.Find("TutorialDialog"));
		Assert.True(creature.enabled);
		Assert.Equal(BoardStateEnum.Idle, Get<IBoardStateManager>().CurrentState);
	}

	[Fact]
	public void AMatchingSwapScoresAndRefillsAndAnInvalidOneIsRevertedForFree()
	{
		Start(1, Level(25, "collect", 4, OneMatch));
		BoardPieceVO red = Piece(0, 0);
		Swap(0, 0, 1, 0);
		Assert.Same(red, Piece(0, 0));
		Assert.Equal(25, Model.MovesLeft);

		BoardPieceVO left = Piece(0, 2);
		Swap(2, 2, 2, 3);
		Assert.Equal(24, Model.MovesLeft);
		Assert.True(Model.CurrentScore > 0);
		Assert.False(Model.BoardVo.HasPiece(left));
		Assert.Equal(25, Pieces);
		Assert.Equal(BoardStateEnum.Idle, Get<IBoardStateManager>().CurrentState);
	}

	[Fact]
	public void ALinePieceInAMatchClearsItsRow()
	{
		Start(1, Level(25, "collect", 4, "rgbyo", "gbyor", "hrgby", "byrog", "yobgx"));
		BoardPieceVO farEnd = Piece(4, 2);
		Swap(2, 2, 2, 3);
		Assert.False(Model.BoardVo.HasPiece(farEnd));
		Assert.Equal(25, Pieces);
	}

	[Fact]
	public void ABoardWithNoMoveIsShuffled()
	{
		Start(1, Level(25, "collect", 4, "rgbyo", "byorg", "orgby", "gbyor", "yorgb"));
		Program.Run(5f);
		Assert.Equal(1, Model.Shuffles);
		Assert.Equal(25, Pieces);
	}

	[Fact]
	public void UsingTheLastMoveWithoutTheGoalLosesTheLevel()
	{
		Start(1, Level(25, "collect", 4, OneMatch));
		int lives = Get<IPlayerDataModel>().lives;
		Assert.Equal("ran moves", Opencoding.CommandHandlerSystem.CommandHandlers.Run("moves", "1"));
		Swap(2, 2, 2, 3);
		Assert.Equal(BoardStateEnum.Lost, Get<IBoardStateManager>().CurrentState);
		Assert.Equal(GameStates.LoseGame, GameStatesManager.GetInstance().currentState);

		// The out-of-moves floater waits; declining its offer shows the lose dialog and sends (caches) FINISH_LEVEL.
		Click("CloseFloater");
		Assert.NotNull(GameObject.Find("LoseDialog"));
		Assert.Contains(Get<ICacheService>().ReadCacheMessage(), c => c.CommandId == (int)Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands.GameCommands.FINISH_LEVEL);
		Assert.Equal(lives, Get<IPlayerDataModel>().lives); // the life the level took (on loading) stays spent
		Click("TryAgain");
		Program.Run(3f);
		Assert.Equal(GameStates.Board, GameStatesManager.GetInstance().currentState);
	}

	[Fact]
	public void PlayOnBuysFiveMovesAndTheBoardTakesSwapsAgain()
	{
		var server = new GameServer(0);
		server.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server.Port.ToString());
		Func<Func<bool>, bool> until = done => System.Threading.SpinWait.SpinUntil(() => { Program.Run(0.1f); return done(); }, 15000);
		try
		{
			Start(1, Level(25, "collect", 4, OneMatch));
			// the new player is registered on this server before the bundle is bought
			until(() => !string.IsNullOrEmpty(Get<ISessionModel>().SessionId) && Get<IPlayerDataModel>().hardcurrency == PuzzlerGameConstants.INITIAL_HC);
			Opencoding.CommandHandlerSystem.CommandHandlers.Run("moves", "1");
			Swap(2, 2, 2, 3);
			Click("Buy"); // the out-of-moves floater's Play on: BUY_BUNDLE on the server
			Assert.True(until(() => Model.MovesLeft == 5));
			Swap(3, 3, 3, 4);
			Assert.Equal(4, Model.MovesLeft);
			Assert.Equal(BoardStateEnum.Idle, Get<IBoardStateManager>().CurrentState);
		}
		finally
		{
			server.Stop();
			Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
		}
	}

	static void Click(string button)
	{
		GameObject.Find(button).GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
		Program.Run(0.5f);
	}

	[Fact]
	public void AfterTheFourthLevelTheWinDialogGoesBackToTheMapWithTheStars()
	{
		Start(4);
		IPlayerDataModel player = Get<IPlayerDataModel>();
		for (int ordinal = 1; ordinal <= 3; ordinal++)
			player.SetLevelData(new LevelDataVo { Ordinal = ordinal, Score = 100, Stars = 1 });
		int lives = player.lives;
		Opencoding.CommandHandlerSystem.CommandHandlers.Run("winLevel");
		Program.Run(0.5f);
		Assert.Equal(lives + 1, player.lives); // the level's life comes back with a win
		Click("Next");
		Program.Run(5f);

		Assert.Equal(GameStates.SagaMap, GameStatesManager.GetInstance().currentState);
		LevelNodeView[] nodes = UnityEngine.Object.FindObjectsOfType<LevelNodeView>().OrderBy(n => n.name.Length).ThenBy(n => n.name).ToArray();
		Assert.Equal(3, player.GetLevelDataByOrdinal(4).Stars);
		Assert.Equal(LevelStatusEnum.COMPLETED, nodes[3].Status);
		Assert.Equal(LevelStatusEnum.CURRENT, nodes[4].Status);
	}

	[Fact]
	public void WinningLevelThreeSignedInOpensTheTriggersDialogWhoseCloseGoesOn()
	{
		Start(3);
		Facebook.Unity.FB.LogInWithReadPermissions(null, null);
		try
		{
			Opencoding.CommandHandlerSystem.CommandHandlers.Run("winLevel");
			Program.Run(0.5f);
			Click("Next");
			// trigger_definitions: level 3 finished -> the invite friends dialog
			GameObject dialog = GameObject.Find("FacebookFriendsDialog");
			Assert.Equal(3, Get<ILevelDataModel>().SelectedLevel.Id);
			dialog.GetComponent<Com.ElroRia.CasualUI.Window>().Close();
			Program.Run(1f);
			Assert.Equal(4, Get<ILevelDataModel>().SelectedLevel.Id);
		}
		finally { Facebook.Unity.FB.LogOut(); }
	}

	[Fact]
	public void MeetingTheGoalPlaysTheLastHurrahAndWins()
	{
		Start(3, Level(10, "smash", 0, "rgbyo", "gbyor", "rrgby", "bcrog", "yobgx"));
		Swap(2, 2, 2, 3);
		Assert.Equal(GoalStatus.Fullfilled, Get<IGoalsTracker>().GetGoalsStatus());
		Assert.Equal(BoardStateEnum.PlayingLastHurrah, Get<IBoardStateManager>().CurrentState);
		// The last hurrah floater closes, and the moves left turn into power pieces that fire.
		Program.Run(17f);
		Assert.Equal(9, Model.MovesLeftBeforeHurray);
		Assert.Equal(BoardStateEnum.Won, Get<IBoardStateManager>().CurrentState);
		Assert.Equal(GameStates.WinGame, GameStatesManager.GetInstance().currentState);
	}

	[Fact]
	public void TheHammerBoosterDestroysTheTappedPiece()
	{
		Start(1, Level(25, "collect", 4, OneMatch));
		Opencoding.CommandHandlerSystem.CommandHandlers.Run("setBoosters", "3");
		BoardPieceVO target = Piece(3, 4);
		UnityEngine.Object.FindObjectsOfType<BoosterView>().First(b => b.BoosterKind == BoosterKindEnum.Hammer).Toggle.isOn = true;
		Program.Run(0.2f);
		BoardScene.Tap(3, 4);
		Program.Run(3f);
		Assert.False(Model.BoardVo.HasPiece(target));
		Assert.Equal(25, Model.MovesLeft);
		Assert.Equal(25, Pieces);
	}
}
