// The Board scene and the board's prefabs, holding only the GameObjects and components the code looks up;
// the host's hooks into the board: start a level, tap a cell, describe the board, run a cheat.
using System;
using System.Linq;
using System.Text;
using Com.Cytavik.Puzzler.Runtime;
using strange.extensions.context.impl;
using strange.extensions.injector.api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class BoardScene
{
	static readonly string[] Effects = { "BombLine", "LastHurrah", "HighlightTile", "BombBlock", "LineBlockCombo",
		"LockRemove", "ColorBombBeam", "ColoringBombBeam", "LastHurrahParticle", "GoodMove", "MatchGlowEffect",
		"ColorColoringCombo", "InvalidBoosterPosition" };

	public static void Register()
	{
		SceneManager.RegisterScene("Board", BuildBoard);

		Resources.RegisterPrefab("Board/BoardPiece", () =>
		{
			GameObject piece = new GameObject("BoardPiece");
			piece.AddComponent<BoxCollider>();
			piece.AddComponent<SpriteRenderer>();
			PieceDisplay display = piece.AddComponent<PieceDisplay>();
			display.SkeletonRoot = MapScenes.Child(piece, "Skeleton");
			return piece;
		});
		foreach (string tile in new[] { "Regular", "Water", "Dust", "Lock", "Teleport" })
			Resources.RegisterPrefab("Board/Tiles/" + tile, () =>
			{
				GameObject go = new GameObject("Tile");
				MapScenes.Child(go, "Skeleton").AddComponent<SkeletonAnimation>();
				go.AddComponent<TileDisplayComponent>();
				return go;
			});
		foreach (string skeleton in new[] { "pieces", "power_pieces", "objectives", "blockers" })
			Resources.RegisterPrefab(BoardConstants.BoardPieceSkeletonFolder + skeleton, () =>
			{
				GameObject go = new GameObject(skeleton);
				go.AddComponent<MeshRenderer>();
				go.AddComponent<SkeletonAnimation>();
				return go;
			});
		foreach (string creature in new[] { "elephant", "parrot", "armadillo", "koala", "blob" })
			Resources.RegisterPrefab("Board/Creatures/" + creature, () =>
			{
				GameObject go = new GameObject(creature);
				UiPrefabs.Set(go.AddComponent<CreatureView>(), "_animator", go.AddComponent<Animator>());
				MapScenes.Child(go, "Mesh").AddComponent<SkinnedMeshRenderer>(); // hidden while a tutorial dialog shows
				return go;
			});
		Resources.RegisterPrefab("Board/CreatureMovementIndicator", () =>
		{
			GameObject go = new GameObject("CreatureMovementIndicator");
			CreatureMovementIndicatorView view = go.AddComponent<CreatureMovementIndicatorView>();
			foreach (string side in new[] { "right", "up", "left", "down" })
				UiPrefabs.Set(view, "_" + side + "Indicator", MapScenes.Child(go, side));
			return go;
		});
		Resources.RegisterPrefab("Board/Effects/ScoreTextEffect", () =>
		{
			GameObject go = new GameObject("ScoreTextEffect");
			go.AddComponent<RectTransform>();
			go.AddComponent<TMPro.TextMeshProUGUI>();
			go.AddComponent<ScoreEffectComponent>();
			return go;
		});
		foreach (string effect in Effects)
			Resources.RegisterPrefab("Board/Effects/" + effect, () =>
			{
				GameObject go = new GameObject(effect);
				go.AddComponent<RectTransform>();
				go.AddComponent<MeshRenderer>();
				go.AddComponent<SkeletonAnimation>();
				go.AddComponent<AnimationEffectComponent>();
				return go;
			});
		// The creature's collect effect: two skeletons played together.
		Resources.RegisterPrefab("Board/Effects/CollectEffect", () =>
		{
			GameObject go = new GameObject("CollectEffect");
			MapScenes.Child(go, "Front").AddComponent<SkeletonAnimation>();
			MapScenes.Child(go, "Back").AddComponent<SkeletonAnimation>();
			go.AddComponent<MultipleAnimationEffectComponent>();
			return go;
		});
	}

	// The Board scene: the entity container and the board canvas (looked up while the context binds), then the
	// context view with the views its mediators drive.
	static void BuildBoard()
	{
		GameObject board = new GameObject("Board");
		board.SetActive(false);
		board.AddComponent<BoardBootstrap>();
		MapScenes.Child(board, "BoardUnityHelper").AddComponent<BoardUnityHelper>().EntityContainer = MapScenes.Child(board, "EntityContainer").transform;
		GameObject canvas = MapScenes.Child(board, "BoardUI");
		canvas.AddComponent<Canvas>();
		CanvasLabel label = canvas.AddComponent<CanvasLabel>();
		label.Label = CanvasEnum.BoardUI;
		label.CanvasTransform = canvas.transform;
		MapScenes.Child(canvas, "Panels").AddComponent<CanvasGroup>(); // blocks the board's UI while a tutorial or the last hurrah shows

		MapScenes.Child(board, "BoardView").AddComponent<BoardView>();
		MapScenes.Child(board, "BoardInput").AddComponent<BoardInputView>();
		GameObject background = MapScenes.Child(canvas, "Background");
		UiPrefabs.Set(background.AddComponent<BoardBackgroundView>(), "_background", background.AddComponent<Image>());

		GameObject moves = MapScenes.Child(canvas, "MovesPanel");
		moves.AddComponent<RectTransform>();
		BoardMovesPanelView movesView = moves.AddComponent<BoardMovesPanelView>();
		UiPrefabs.Set(movesView, "movesCountText", MapScenes.Child(moves, "Moves").AddComponent<TMPro.TextMeshPro>());
		UiPrefabs.Set(movesView, "lastHurrahAnimation", MapScenes.Child(moves, "LastHurrah").AddComponent<SkeletonAnimation>());

		GameObject score = MapScenes.Child(canvas, "Score");
		GameObject bar = MapScenes.Child(score, "ProgressBar");
		bar.AddComponent<Slider>();
		GameObject starsBar = MapScenes.Child(score, "Stars");
		starsBar.AddComponent<RectTransform>();
		StarsScoreBarView stars = starsBar.AddComponent<StarsScoreBarView>();
		stars._stars = Enumerable.Range(1, 3).Select(i => { GameObject s = MapScenes.Child(starsBar, "Star" + i); s.AddComponent<RectTransform>(); s.AddComponent<Star>().image = s.AddComponent<Image>(); return s; }).ToArray();
		ScoreView scoreView = score.AddComponent<ScoreView>();
		UiPrefabs.Set(scoreView, "_progressBar", bar.AddComponent<ProgressBar>());
		UiPrefabs.Set(scoreView, "_stars", stars);

		GameObject goalPrefab = new GameObject("Goal");
		goalPrefab.SetActive(false);
		GoalView goal = goalPrefab.AddComponent<GoalView>();
		goal.Image = MapScenes.Child(goalPrefab, "Image").AddComponent<Image>();
		goal.Animation = MapScenes.Child(goalPrefab, "Animation").AddComponent<SkeletonAnimation>();
		goal.Text = MapScenes.Child(goalPrefab, "Text").AddComponent<TMPro.TextMeshPro>();
		UiPrefabs.Set(MapScenes.Child(canvas, "Goals").AddComponent<GoalsView>(), "GoalPrefab", goal);

		GameObject boosters = MapScenes.Child(canvas, "Boosters");
		foreach (BoosterKindEnum kind in new[] { BoosterKindEnum.Hammer, BoosterKindEnum.Cross, BoosterKindEnum.Star })
		{
			GameObject b = MapScenes.Child(boosters, "Booster" + kind);
			BoosterView view = b.AddComponent<BoosterView>();
			view.BoosterKind = kind;
			view.Toggle = b.AddComponent<Toggle>();
			view.Highlight = MapScenes.Child(b, "Highlight").AddComponent<Image>();
			view.AddButton = MapScenes.Child(b, "Add" + kind).AddComponent<Button>();
			view.AddButtonText = MapScenes.Child(view.AddButton.gameObject, "Text").AddComponent<Text>();
		}
		boosters.AddComponent<BoostersView>();
		GameObject settings = MapScenes.Child(canvas, "Settings");
		var settingsView = settings.AddComponent<Assets.Scripts.com.elroria.Game.Board.Views.SettingsButtonView>();
		settings.AddComponent<Button>().onClick.AddListener(settingsView.OnPressedDispatcher);
		MapScenes.Child(board, "Animals").AddComponent<AnimalsView>();
		MapScenes.Child(board, "Gate").AddComponent<BoardGateView>();

		board.SetActive(true);
	}

	static BoardContext Context
	{
		get
		{
			BoardBootstrap bootstrap = UnityEngine.Object.FindObjectOfType<BoardBootstrap>();
			return bootstrap != null ? bootstrap.context as BoardContext : null;
		}
	}

	// Starts the level of that ordinal as the player does from the map: its node is selected (SelectLevelCommand's
	// LevelDataModel.SelectLevel) and the start dialog's Play dispatches LoadLevelSignal(name_vVersion, id).
	public static void StartLevel(int ordinal)
	{
		// The game starts levels from the welcome screen, the map and a board in play; its win and lose states go on by themselves.
		GameStates state = GameStatesManager.GetInstance().currentState;
		if (state != GameStates.Root && state != GameStates.SagaMap && state != GameStates.Board)
		{
			Console.WriteLine("no level starts from " + state);
			return;
		}
		IInjectionBinder root = ((CrossContext)strange.extensions.context.impl.Context.firstContext).injectionBinder;
		IEpisodesModel episodes = root.GetInstance<IEpisodesModel>();
		if (ordinal < 1 || ordinal > episodes.Levels.Count)
		{
			Console.WriteLine("no level " + ordinal);
			return;
		}
		BalancingLevelNodeVo level = episodes.GetLevelByOrdinal(ordinal);
		root.GetInstance<ILevelDataModel>().SelectLevel(level);
		root.GetInstance<LoadLevelSignal>().Dispatch(level.Name + "_v" + level.Version, level.Id);
	}

	// A tap on the board cell, as the player's finger would give it.
	public static void Tap(int column, int row)
	{
		BoardInputView input = UnityEngine.Object.FindObjectOfType<BoardInputView>();
		if (input == null)
			Console.WriteLine("no board");
		else
			input.Tap(column, row);
	}

	// The board as text: one row of pieces a line (a piece's jsonName without its prefix; "." an empty cell,
	// " " no tile), then the state, moves left, goals and score. Null while no board is set up.
	public static string Describe()
	{
		BoardContext context = Context;
		if (context == null)
			return null;
		BoardDataModel model = context.injectionBinder.GetInstance<BoardDataModel>();
		BoardVO vo = model.BoardVo;
		if (vo == null)
			return null;
		int width = 14; // a cell's width: the longest piece name and a space at least
		for (int row = 0; row < vo.Height; row++)
			for (int column = 0; column < vo.Width; column++)
				width = Math.Max(width, Cell(vo, column, row).Length + 1);
		var text = new StringBuilder();
		text.Append("    ");
		for (int column = 0; column < vo.Width; column++)
			text.Append(column.ToString().PadRight(width));
		text.AppendLine();
		for (int row = 0; row < vo.Height; row++)
		{
			text.Append(row.ToString().PadRight(4));
			for (int column = 0; column < vo.Width; column++)
				text.Append(Cell(vo, column, row).PadRight(width));
			text.AppendLine();
		}
		text.AppendLine("state: " + context.injectionBinder.GetInstance<IBoardStateManager>().CurrentState);
		text.AppendLine("moves left: " + model.MovesLeft + " of " + model.MovesMax);
		text.AppendLine("goal: " + context.injectionBinder.GetInstance<ILevelDataModel>().SelectedLevel.Goal + ", " + model.ObjectivesLeft + " left ("
			+ context.injectionBinder.GetInstance<IGoalsTracker>().GetGoalsStatus() + ")");
		text.AppendLine("score: " + model.CurrentScore);
		return text.ToString();
	}

	static string Cell(BoardVO vo, int column, int row)
	{
		BoardTileVO tile = vo.GetTileAt(column, row);
		if (tile == null || tile.BalancingTileVo == null || tile.BalancingTileVo.TileType == TileTypeEnum.Hole)
			return " ";
		BoardPieceVO piece = vo.GetPieceAtTileExact(column, row);
		if (piece == null)
			return ".";
		string name = piece.BalancingPieceVo.JsonName ?? piece.BalancingPieceVo.Id.ToString();
		return name.Replace("ElementNames.", "").Replace("ELEMENT_", "").ToLowerInvariant();
	}

	// Runs a console cheat by its name (BoardCheats' commands), as the Opencoding console would.
	public static void Cheat(string name, string[] args)
	{
		Console.WriteLine(Opencoding.CommandHandlerSystem.CommandHandlers.Run(name, args));
	}
}
