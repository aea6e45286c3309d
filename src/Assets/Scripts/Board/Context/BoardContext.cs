/*
 * Sets up the board scene's StrangeIoC context. The constructor registers the context with the
 * global game-state manager. mapBindings then binds models, parsers, signals, factories,
 * mediators, commands, object pools, scene elements and managers, and finally chains the start-up
 * commands to StartSignal. Several mappings first check for an existing binding, so an instance
 * already bound elsewhere is kept rather than rebound. OnRemove frees the pools, unregisters from
 * the state manager and the cheats, and then defers to the base removal.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class BoardContext: BaseContext
{
	public BoardContext(MonoBehaviour view) : base(view)
	{
		// When no game state is current yet, the board pushes its own state before registering
		// this context, so the manager always has a current state.
		if (GameStatesManager.GetInstance().currentState == GameStates.Unknown)
		{
			GameStatesManager.GetInstance().Push(GameStates.Board);
		}
		GameStatesManager.GetInstance().AddContext(this);
	}
    
	public override void OnRemove()
	{
		// Pools are freed first, while the injection binder can still resolve them by name.
		FreeObjectPools();
        GameStatesManager.GetInstance().RemoveCotext(this);

		// BoardCheats is bound as a singleton in MapCheats, so this resolves the same instance
		// that was created there.
		var boardCheats = injectionBinder.GetInstance<BoardCheats>();
		boardCheats.Unregister();
		base.OnRemove();
	}

	protected override void mapBindings()
	{
		base.mapBindings();

		PersistentObjects.Create();

		MapModels();
		
		MapParsers();

		MapHelpers();

		MapSignals();

		MapFactories();

		MapCalculators();
		
		MapMediators();
		
		MapCommands();
		
		MapObjectPools();
		
		MapElements();

		MapCanvas();

		MapManagers();

		MapCheats();

		MapStartSignal();
	}

	private void MapCheats()
	{
		// Resolving right after binding creates the singleton at once, instead of waiting for the
		// first class that injects it.
		injectionBinder.Bind<BoardCheats>().ToSingleton();
		var boardCheats = injectionBinder.GetInstance<BoardCheats>();
	}

	private void MapModels()
	{
		MapBalancingModels();
		injectionBinder.Bind<BoardDataModel>().ToSingleton();
	}

	private void MapHelpers()
	{
		// The binding is made only if absent, so a LevelLoaderVO bound by another context is
		// reused. When it is created here, CrossContext lets other contexts share it.
		if (injectionBinder.GetBinding<LevelLoaderVO>() == null)
		{
			injectionBinder.Bind<LevelLoaderVO>().ToSingleton().CrossContext();
        }

		if (injectionBinder.GetBinding<ILevelLoader>() == null)
		{
			// JsonLevelLoader is the loader only when no ILevelLoader was bound before this
			// context mapped its bindings.
			injectionBinder.Bind<ILevelLoader>().To<JsonLevelLoader>().ToSingleton();
        }
	}

	private void MapSignals()
	{
		// Binding each signal as a singleton gives every class that injects it the same instance,
		// so one Dispatch reaches all listeners.
		injectionBinder.Bind<MovesChangedSignal>().ToSingleton();
		injectionBinder.Bind<ScoreUpdateSignal>().ToSingleton();
		injectionBinder.Bind<CreatureStartedMovingSignal>().ToSingleton();
		injectionBinder.Bind<CreatureArrivedSignal>().ToSingleton();
		injectionBinder.Bind<CreatureTappedSignal>().ToSingleton();
		injectionBinder.Bind<CreatureCollectedStarsSignal>().ToSingleton();
		injectionBinder.Bind<CreatureCoverSignal>().ToSingleton();
		injectionBinder.Bind<CreatureCollectSignal>().ToSingleton();
		injectionBinder.Bind<InteractionEnabledChangedSignal>().ToSingleton();
		injectionBinder.Bind<MatchesCreatedSignal>().ToSingleton();
		injectionBinder.Bind<OnSwitchCompleteSignal>().ToSingleton();
		injectionBinder.Bind<BoardStateChangedSignal>().ToSingleton();
		injectionBinder.Bind<LastHurrahStateChangedSignal>().ToSingleton();
		injectionBinder.Bind<BoardSettledSignal>().ToSingleton();
        injectionBinder.Bind<BoardReadySignal>().ToSingleton();
		injectionBinder.Bind<PieceDestroyedSignal>().ToSingleton();
		injectionBinder.Bind<FocusedPieceChangedSignal>().ToSingleton();
		injectionBinder.Bind<TileDestroyedSignal>().ToSingleton();
		injectionBinder.Bind<TrackBoardStateStartEventSignal>().ToSingleton();
		injectionBinder.Bind<TrackBoardStateFinishEventSignal>().ToSingleton();
	}
	
	private void MapFactories()
	{
		// An existing resources service is kept; otherwise ResourcesService is bound here before
		// the factories that follow.
		if (injectionBinder.GetBinding<IResourcesService>() == null)
		{
			injectionBinder.Bind<IResourcesService>().To<ResourcesService>().ToSingleton();

		}
		injectionBinder.Bind<IBoardPieceFactory>().To<BoardPieceFactory>().ToSingleton();
		injectionBinder.Bind<IBoardTileFactory>().To<BoardTileFactory>().ToSingleton();
		injectionBinder.Bind<IBoardEffectFactory>().To<BoardEffectFactory>().ToSingleton();
		injectionBinder.Bind<IBoardOperationFactory>().To<BoardOperationFactory>().ToSingleton();
	}
	
	private void MapCalculators()
	{
		injectionBinder.Bind<IMatchTestCalculator>().To<MatchTestCalculator2>().ToSingleton();
		injectionBinder.Bind<IGravityMapCalculator>().To<GravityMapCalculator>().ToSingleton();
	}
		
	private void MapMediators()
	{
		// Strange creates the mapped mediator for each view of these types when the view registers
		// with this context.
		mediationBinder.Bind<global::BoardMovesPanelView>().To<global::BoardMovesPanelViewMediator>();
		mediationBinder.Bind<global::ScoreView>().To<global::ScoreViewMediator>();
		mediationBinder.Bind<global::StarsScoreBarView>().To<global::StarsScoreMediator>();
		mediationBinder.Bind<Assets.Scripts.com.elroria.Game.Board.Views.SettingsButtonView>().To<global::SettingsButtonMediator>();
		mediationBinder.Bind<BoardInputView>().To<BoardInputMediator>();
		mediationBinder.Bind<BoardView>().To<BoardMediator>();
		mediationBinder.Bind<CreatureView>().To<CreatureMediator>();
		mediationBinder.Bind<CreatureMovementIndicatorView>().To<CreatureMovementIndicatorMediator>();
		mediationBinder.Bind<GoalsView>().To<GoalsMediator>();
        mediationBinder.Bind<BoostersView>().To<BoostersMediator>();
        mediationBinder.Bind<BoardBackgroundView>().To<BoardBackgroundMediator>();
        mediationBinder.Bind<AnimalsView>().To<AnimalsMediator>();
        mediationBinder.Bind<BoardGateView>().To<BoardGateMediator>();
    }
	
	private void MapCommands()
	{
		// Each dispatch of a bound signal creates and runs its command. SetupBoardCommand also
		// runs as the last step of the start sequence.
		commandBinder.Bind<SwitchPiecesSignal>().To<SwitchPiecesCommand>();
		commandBinder.Bind<EndLevelSignal>().To<EndLevelCommand>();
		commandBinder.Bind<SetupBoardSignal>().To<SetupBoardCommand>();
		commandBinder.Bind<ShuffleBoardSignal>().To<ShuffleBoardCommand>();
		commandBinder.Bind<CollectGoalPieceSignal>().To<CollectGoalPieceCommand>();
		commandBinder.Bind<SaveBoardProgressSignal>().To<SaveBoardProgressCommand>();
		commandBinder.Bind<TapOnBoardSignal>().To<TapOnBoardCommand>();
        commandBinder.Bind<GoodMoveSignal>().To<GoodMoveCommand>();
		commandBinder.Bind<FinishedLevelSignal>().To<FinishedLevelCommand>();
		commandBinder.Bind<TrackBoardStateStartEventSignal>().To<TrackBoardStateStartEventCommand>();
		commandBinder.Bind<TrackBoardStateFinishEventSignal>().To<TrackBoardStateFinishEventCommand>();
    }
	
	/// <summary>
	/// Binds a named singleton pool, then resolves it twice by that name: once to Init it with the
	/// prefab path, then to Populate it with poolSize. ToSingleton makes both calls reach the same
	/// instance.
	/// </summary>
	private void MapAndPopulatePool(string poolName, string prefabName, int poolSize = 81)
	{
		injectionBinder.Bind<GameObjectPool>().ToName(poolName).ToSingleton();
		injectionBinder.GetInstance<GameObjectPool>(poolName).Init(prefabName);
        injectionBinder.GetInstance<GameObjectPool>(poolName).Populate(poolSize);
	}	

	private void MapObjectPools()
	{
		MapAndPopulatePool("BoardPiecePool", "Board/BoardPiece", 81);

		// The tile pools are created with a size of 0, unlike the piece pool's 81.
		MapAndPopulatePool("RegularTilePool","Board/Tiles/Regular", 0);
		MapAndPopulatePool("WaterTilePool","Board/Tiles/Water", 0);
    }
	
	private void FreeObjectPools()
	{
		injectionBinder.GetInstance<GameObjectPool>("BoardPiecePool").Free();
		
		injectionBinder.GetInstance<GameObjectPool>("RegularTilePool").Free();
	}
	
	private void MapElements()
	{
		// The scene must contain a BoardUnityHelper. If it does not, FindObjectOfType returns null
		// and the next line throws.
		BoardUnityHelper boardUnityHelper = Object.FindObjectOfType<BoardUnityHelper>();
		
		injectionBinder.Bind<GameObject>().ToValue(boardUnityHelper.EntityContainer.gameObject).ToName(BoardElement.EntityContainer);
	}


	private void MapCanvas()
	{
		// Each CanvasLabel's canvas GameObject is bound under that label's name, so views can
		// inject a specific canvas by name.
		CanvasLabel[] canvasLabels = Object.FindObjectsOfType<CanvasLabel>();

		foreach(CanvasLabel label in canvasLabels)
		{
			injectionBinder.Bind<GameObject>().ToValue(label.CanvasTransform.gameObject).ToName(label.Label);
		}
	}

	private void MapManagers()
	{
		// Board systems and managers are bound as singletons, so each is shared by everything in
		// this context that injects it.
		injectionBinder.Bind<BoardSystems>().ToSingleton();
		injectionBinder.Bind<BoardEntityFactory>().ToSingleton();
		injectionBinder.Bind<IBoardGravitySystem>().To<BoardGravitySystem>().ToSingleton();
		injectionBinder.Bind<IBoardEffectSystem>().To<BoardEffectSystem>().ToSingleton();
		injectionBinder.Bind<IBoardMover>().To<BoardMover>().ToSingleton();
		injectionBinder.Bind<IMatchSystem>().To<MatchSystem>().ToSingleton();
		injectionBinder.Bind<IScoreSystem>().To<ScoreSystem>().ToSingleton();
		injectionBinder.Bind<IComboTestCalculator>().To<ComboTestCalculator>().ToSingleton();
		injectionBinder.Bind<IComboEffectManager>().To<ComboEffectManager>().ToSingleton();
		injectionBinder.Bind<ICreatureManager>().To<CreatureManager>().ToSingleton();
		injectionBinder.Bind<IHintSystem>().To<HintSystem>().ToSingleton();
		injectionBinder.Bind<Blockers>().ToSingleton();
		injectionBinder.Bind<IBoardStateManager>().To<BoardStateManager>().ToSingleton();
		injectionBinder.Bind<IShuffleCalculator>().To<ShuffleCalculator>().ToSingleton();
		injectionBinder.Bind<ILastHurrah>().To<LastHurrah>().ToSingleton();
		injectionBinder.Bind<IPieceOperations>().To<PieceOperations>().ToSingleton();
		injectionBinder.Bind<IGoalsTracker>().To<GoalsTracker>().ToSingleton();
		injectionBinder.Bind<IBoostersManager>().To<BoostersManager>().ToSingleton();
		injectionBinder.Bind<IWaterGameModeManager>().To<WaterGameModeManager>().ToSingleton();
        injectionBinder.Bind<ITutorialSystem>().To<TutorialSystem>().ToSingleton();
        injectionBinder.Bind<SwirlGameModeManager>().ToSingleton();
		// LocalizationManager is bound only if no earlier binding exists.
		if (injectionBinder.GetBinding<LocalizationManager>() == null)
		{
			injectionBinder.Bind<LocalizationManager>().ToSingleton();

		}
	}

	private void MapStartSignal()
	{
		// InSequence runs these commands one after another when StartSignal fires: gameplay
		// definitions, other definitions, items, the combo calculator and music come before the
		// board is set up.
		commandBinder.GetBinding<StartSignal>()
			.To<LoadAndParseGameplayDefinitionsCommand>()
			.To<LoadDefinitionsCommand>()
			.To<LoadItemsCommand>()
			.To<InitComboCalculatorCommand>()
			.To<PlayBoardMusicCommand>()
			.To<SetupBoardCommand>()
			 .InSequence();
	}

	private void MapBalancingModels()
	{
		injectionBinder.Bind<BoardBalancingModel>().ToSingleton();
	}
	
	private void MapParsers()
	{
		// One parser is bound for each kind of balancing data and for animations, all as
		// singletons.
		injectionBinder.Bind<IBalancingDefinitionsParser>().To<BalancingDefinitionsParser>().ToSingleton();
		injectionBinder.Bind<IBalancingPiecesParser>().To<BalancingPiecesParser>().ToSingleton();
		injectionBinder.Bind<IBalancingTilesParser>().To<BalancingTilesParser>().ToSingleton();
		injectionBinder.Bind<IBalancingMatchesParser>().To<BalancingMatchesParser>().ToSingleton();
		injectionBinder.Bind<IBalancingEffectsParser>().To<BalancingEffectsParser>().ToSingleton();
		injectionBinder.Bind<IBalancingShapesParser>().To<BalancingShapesParser>().ToSingleton();
		injectionBinder.Bind<IAnimationsParser>().To<AnimationsParser>().ToSingleton();
    }
}
