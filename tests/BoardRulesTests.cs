using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Com.Cytavik.Puzzler.Runtime;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The board's rules through BoardContext's own wiring: the shipped levels' set-up, the level parsers' fallbacks,
// the match shapes and their power pieces, gravity through spawners and a teleport, a combo, the lost shuffle,
// each game mode's goal and a cloned tile operation's own context. Levels are started as BoardTests starts them
// (LoadLevelSignal, a pasted level).
[Collection("Contexts")]
public class BoardRulesTests : BoardTestBase
{
	int Count(PieceGroupEnum group) { return Model.BoardVo.PieceList.Count(p => p.BalancingPieceVo.Group == group); }

	// A level in the shipped format, one row of cells a string, gravity down: '-' a plain piece that makes no line
	// with its neighbours ((column + row) % 4 of green blue yellow orange), r g b y o plain pieces, h v a red
	// horizontal / vertical line piece, c chocolate, x the creature, k a red beetle, s a stone, O an orb on a water
	// field, W a red piece on water, w a '-' piece on a water field, d a red piece on dust, ~ a teleport enter,
	// ^ a teleport exit (with a '-' piece), ' ' no tile. With spawners, one over each column.
	static string Level(int moves, string goals, bool spawners, params string[] rows)
	{
		var cells = new Dictionary<char, string[]>
		{
			['r'] = new[] { "ELEMENT_RED" }, ['g'] = new[] { "ELEMENT_GREEN" }, ['b'] = new[] { "ELEMENT_BLUE" },
			['y'] = new[] { "ELEMENT_YELLOW" }, ['o'] = new[] { "ELEMENT_ORANGE" }, ['h'] = new[] { "ELEMENT_RED_HORIZONTAL" },
			['v'] = new[] { "ELEMENT_RED_VERTICAL" }, ['c'] = new[] { "CHOCOLATE" }, ['x'] = new[] { "CREATURE" },
			['k'] = new[] { "BEETLE_RED" }, ['s'] = new[] { "STONE_1" }, ['O'] = new[] { "ORB", "WATER_FIELD" },
			['W'] = new[] { "ELEMENT_RED", "WATER_FIELD", "WATER" }, ['w'] = new[] { "-", "WATER_FIELD" }, ['d'] = new[] { "ELEMENT_RED", "DUST" },
		};
		string[] filler = { "ELEMENT_GREEN", "ELEMENT_BLUE", "ELEMENT_YELLOW", "ELEMENT_ORANGE" };
		var names = new List<string>();
		var indices = new List<int>();
		Action<string, int> add = (name, i) =>
		{
			if (!names.Contains(name))
				names.Add(name);
			indices.AddRange(new[] { names.IndexOf(name), i });
		};
		int width = rows[0].Length;
		for (int i = 0; i < width * rows.Length; i++)
		{
			char cell = rows[i / width][i % width];
			string fill = filler[(i % width + i / width) % 4];
			if (cell == ' ')
				continue;
			add(cell == '~' ? "TELEPORT_ENTER" : cell == '^' ? "TELEPORT_EXIT" : "TILE", i);
			add("DIRECTION_DOWN", i);
			if (spawners && i < width)
				add("SPAWNER_DOWN", i);
			if (cell != '~')
				foreach (string name in cell == '-' || cell == '^' ? new[] { fill } : cells[cell])
					add(name == "-" ? fill : name, i);
		}
		return "[{\"type\":\"version\",\"data\":3},{\"type\":\"level\",\"data\":[{\"type\":\"randomConfig\",\"data\":{\"name\":\"ElementNames.RANDOM\",\"elements\":"
			+ "[[\"ElementNames.ELEMENT_RED\",1],[\"ElementNames.ELEMENT_GREEN\",1],[\"ElementNames.ELEMENT_BLUE\",1],[\"ElementNames.ELEMENT_YELLOW\",1],[\"ElementNames.ELEMENT_ORANGE\",1]]}},"
			+ "{\"type\":\"stars\",\"data\":[100,200,300]},{\"type\":\"moves\",\"data\":" + moves + "},{\"type\":\"layout\",\"data\":{\"w\":" + width + ",\"h\":" + rows.Length
			+ ",\"indices\":[" + string.Join(",", indices) + "],\"elements\":[" + string.Join(",", names.Select(n => "\"ElementNames." + n + "\""))
			+ "],\"randomElementsIndices\":[]}},{\"type\":\"goals\",\"data\":" + goals + "}]}]";
	}

	static string Goal(string name, int value) { return "[{\"name\":\"" + name + "\",\"goalValue\":" + value + ",\"crystalsOnBoardInitially\":0}]"; }


	[Theory]
	[InlineData(1, 7, 25, LevelGoalEnum.Collect, 4)]
	[InlineData(2, 7, 25, LevelGoalEnum.Splash, 3)]
	[InlineData(3, 7, 25, LevelGoalEnum.Smash, 4)]
	[InlineData(4, 7, 25, LevelGoalEnum.Swirl, 16)]
	[InlineData(5, 8, 30, LevelGoalEnum.Collect, 4)]
	public void AShippedLevelIsSetUpFromItsFileWithNoMatchStanding(int ordinal, int size, int moves, LevelGoalEnum goal, int objectives)
	{
		Start(ordinal);
		Assert.Equal(size, Model.BoardVo.Width);
		Assert.Equal(size, Model.BoardVo.Height);
		Assert.Equal(moves, Model.MovesLeft);
		Assert.Equal(goal, Model.Goal);
		Assert.Equal(objectives, Model.ObjectivesLeft);
		Assert.Empty(Get<IMatchTestCalculator>().TestMatches(Model.BoardVo, 0));
	}

	// An unknown version falls back to the V3 layout parser; unknown sections and element names are passed over;
	// a second swirl goal is not tracked again.
	[Fact]
	public void TheLevelParsersPassOverWhatTheyDoNotKnow()
	{
		string json = Level(12, "[{\"name\":\"swirl\",\"goalValue\":5},{\"name\":\"swirl\",\"goalValue\":9}]", true, "-----", "-----", "-----", "-----", "----x")
			.Replace("\"data\":3}", "\"data\":99}").Replace("{\"type\":\"stars\"", "{\"type\":\"unknownSection\",\"data\":1},{\"type\":\"stars\"")
			.Replace("\"ElementNames.TILE\"", "\"ElementNames.TILE\",\"ElementNames.UNKNOWN\"");
		Start(4, json);
		Assert.Equal(5, Model.BoardVo.Width);
		Assert.Equal(25, Pieces);
		Assert.Equal(12, Model.MovesLeft);
		Assert.Equal(5, Model.ObjectivesLeft);
	}

	// Line 3 makes none; line 4, 5, L, T and square each make theirs (no spawners: nothing falls in to match again).
	[Theory]
	[InlineData(PieceGroupEnum.RegularPiece, 2, 2, 2, 3, "-----", "-----", "rr---", "--r--", "----x")]
	[InlineData(PieceGroupEnum.HorizontalLinePiece, 2, 2, 2, 3, "-----", "-----", "rr-r-", "--r--", "----x")]
	[InlineData(PieceGroupEnum.VerticalLinePiece, 1, 2, 2, 2, "--r--", "--r--", "-r---", "--r--", "----x")]
	[InlineData(PieceGroupEnum.ColorRemovePiece, 2, 2, 2, 3, "-----", "-----", "rr-rr", "--r--", "----x")]
	[InlineData(PieceGroupEnum.BombPiece, 2, 2, 2, 3, "--r--", "--r--", "rr---", "--r--", "----x")]
	[InlineData(PieceGroupEnum.BombPiece, 1, 1, 1, 2, "-----", "-r---", "r-r--", "-r---", "-r--x")]
	[InlineData(PieceGroupEnum.TargetPiece, 1, 1, 2, 1, "rr---", "r-r--", "-----", "-----", "----x")]
	public void EachMatchShapeMakesItsPowerPiece(PieceGroupEnum made, int x1, int y1, int x2, int y2, string r0, string r1, string r2, string r3, string r4)
	{
		Start(1, Level(25, Goal("collect", 4), false, r0, r1, r2, r3, r4));
		Swap(x1, y1, x2, y2);
		Assert.Equal(24, Model.MovesLeft);
		Assert.Equal(made == PieceGroupEnum.RegularPiece ? 0 : 1, Model.BoardVo.PieceList.Count(p => p.BalancingPieceVo.PieceType == PieceTypeEnum.PowerPiece));
		Assert.Equal(made == PieceGroupEnum.RegularPiece ? 22 : 1, made == PieceGroupEnum.RegularPiece ? Pieces : Count(made));
	}

	// The hammer empties the bottom of column 2: the exit's piece falls into it and the exit is fed again through
	// the teleport's enter from the spawner's column.
	[Fact]
	public void GravityRefillsThroughATeleportFromTheSpawners()
	{
		Start(1, Level(25, Goal("collect", 4), true, "-----", "--~--", "-- --", "--^--", "----x"));
		BoardPieceVO exit = Piece(2, 3);
		Opencoding.CommandHandlerSystem.CommandHandlers.Run("setBoosters", "3");
		UnityEngine.Object.FindObjectsOfType<BoosterView>().First(b => b.BoosterKind == BoosterKindEnum.Hammer).Toggle.isOn = true;
		Program.Run(0.2f);
		BoardScene.Tap(2, 4);
		Program.Run(4f);
		Assert.Same(exit, Piece(2, 4));
		Assert.NotNull(Piece(2, 3));
		Assert.NotNull(Piece(2, 0));
		Assert.Equal(23, Pieces);
	}

	[Fact]
	public void TwoLinePiecesSwappedFireTheirComboAcrossRowAndColumn()
	{
		Start(1, Level(25, Goal("collect", 4), false, "-----", "-----", "--h--", "--v--", "----x"));
		Swap(2, 2, 2, 3);
		Assert.Equal(0, Count(PieceGroupEnum.HorizontalLinePiece) + Count(PieceGroupEnum.VerticalLinePiece));
		Assert.True(Pieces <= 16, Pieces + " pieces left");
	}

	// Five pieces of five colours: no shuffle can make a move, so the level is lost.
	[Fact]
	public void AShuffleThatFindsNoMoveLosesTheLevel()
	{
		Start(1, Level(25, Goal("collect", 4), false, "rgb", "yos", "ssx"));
		Program.Run(8f);
		Assert.Equal(1, Model.Shuffles);
		Assert.Equal(BoardStateEnum.Lost, Get<IBoardStateManager>().CurrentState);
	}

	// One red line of three made at row 2 over: a red beetle (collect), water reaching an orb (splash), a chocolate
	// beside it (smash), dust under it (swirl); each goal's count goes down by one.
	[Theory]
	[InlineData(1, "collect", 2, "-----", "-----", "kr---", "--r--", "----x")]
	[InlineData(2, "splash", 2, "-----", "-----", "WrwO-", "--r--", "----x")]
	[InlineData(3, "smash", 0, "-----", "-----", "rr---", "c-r--", "----x")]
	[InlineData(4, "swirl", 5, "-----", "-----", "dr---", "--r--", "----x")]
	public void EachGameModesGoalCountsDown(int ordinal, string goal, int value, string r0, string r1, string r2, string r3, string r4)
	{
		Start(ordinal, Level(25, Goal(goal, value), true, r0, r1, r2, r3, r4));
		int before = Model.ObjectivesLeft;
		Swap(2, 2, 2, 3);
		Assert.Equal(before - 1, Model.ObjectivesLeft);
	}

	// A water tile's spread operation is cloned each time it runs: what is added to a clone's context stays the clone's
	[Fact]
	public void AClonedTileOperationKeepsItsOwnContext()
	{
		Start(2, Level(25, Goal("splash", 2), true, "-----", "-----", "WrwO-", "--r--", "----x"));
		BoardTileVO water = Model.BoardVo.GetTileAt(0, 2);
		while (water.AttachedOperation == null)
			water = water.TopTile;
		BoardOperation spread = water.AttachedOperation;

		spread.Clone().Add(BoardOperationAttachableEnum.Color, PieceColorEnum.Red);

		Assert.False(spread.ContainsKey(BoardOperationAttachableEnum.Color));
	}
}
