/*
 * Holds the state of one board session, with its collaborators supplied by the injector through
 * [Inject] properties. The setters for score, moves, interaction, focused piece and goal dispatch
 * signals or touch the scene, so injection must have happened before they are used. Move counting
 * keeps a running total beside the player's own moves, and MovesMadeByPlayer feeds its changes
 * into that total. Derived values such as MovesLeft and ObjectivesLeft are computed on each read.
 */
using strange.extensions.signal.impl;
using System.Collections.Generic;
using UnityEngine;

public class BoardDataModel
{
    [Inject]
    public BoardBalancingModel BoardBalancingModel
    {
        get;
        set;
    }

    [Inject]
    public MovesChangedSignal MovesChangedSignal
    {
        get;
        set;
    }

    [Inject]
    public ScoreUpdateSignal ScoreUpdateSignal
    {
        get;
        set;
    }

    [Inject]
    public InteractionEnabledChangedSignal InteractionEnabledChangedSignal
    {
        get;
        set;
    }

    [Inject]
    public IBoardStateManager BoardStateManager
    {
        get;
        set;
    }

    [Inject]
    public FocusedPieceChangedSignal FocusedPieceChangedSignal
    {
        get;
        set;
    }

    [Inject]
    public IGoalsTracker GoalsTracker
    {
        get;
        set;
    }

    [Inject]
    public ILevelDataModel LevelDataModel
    {
        get;
        set;
    }

    [Inject]
    public ICreatureManager CreatureManager
    {
        get;
        set;
    }

    public BalancingBoardVO BalancingBoard
    {
        get
        {
            // Reads through the injected balancing model on each access.
            return this.BoardBalancingModel.BalancingBoard;
        }
    }

    public BoardLevelResultVO CompleteResult { get; private set; }
    public Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState LevelFinishState
    {
        get;
        set;
    }

    private BoardPieceVO _focusedPiece;
    public BoardPieceVO FocusedPiece
    {
        get
        {
            return _focusedPiece;
        }
        set
        {
            _focusedPiece = value;
            // Dispatches on every assignment, including null or the same piece again.
            this.FocusedPieceChangedSignal.Dispatch(_focusedPiece);
        }
    }

    private bool _interactionEnabled;
    public bool InteractionEnabled
    {
        get
        {
            return _interactionEnabled;
        }
        set
        {
            _interactionEnabled = value;
            // Listeners get the value on every assignment, even when it is unchanged.
            this.InteractionEnabledChangedSignal.Dispatch(value);
        }
    }

    private LevelGoalEnum _goal;

    public LevelGoalEnum Goal
    {
        get
        {
            return _goal;
        }
        set
        {
            _goal = value;
            // Finds the first active PieceCreatureComponent in the scene; the goal is stored even
            // when none is found.
            PieceCreatureComponent pieceCreatureComponent = Object.FindObjectOfType<PieceCreatureComponent>();
            if (pieceCreatureComponent)
            {
                // Each of the four goals sets the creature type and loads the matching creature
                // prefab by name; any other goal leaves both as they were.
                switch (value)
                {
                    case LevelGoalEnum.Splash:
                        {
                            CreatureManager.CreatureType = CreatureTypeEnum.Elephant;
                            pieceCreatureComponent.SetRegularSkin("elephant");
                            break;
                        }
                    case LevelGoalEnum.Swirl:
                        {
                            CreatureManager.CreatureType = CreatureTypeEnum.Parrot;
                            pieceCreatureComponent.SetRegularSkin("parrot");
                            break;
                        }
                    case LevelGoalEnum.Smash:
                        {
                            CreatureManager.CreatureType = CreatureTypeEnum.Armadillo;
                            pieceCreatureComponent.SetRegularSkin("armadillo");
                            break;
                        }
                    case LevelGoalEnum.Collect:
                        {
                            CreatureManager.CreatureType = CreatureTypeEnum.Koala;
                            pieceCreatureComponent.SetRegularSkin("koala");
                            break;
                        }
                }
            }
            else
            {
                com.elroria.ggLog.GGLog.LogError("Creature not found in scene.", com.elroria.ggLog.LogMessageType.CREATURES);
            }
        }
    }

    public Dictionary<BoosterKindEnum, bool> DisabledBoosters = new Dictionary<BoosterKindEnum, bool>();

    private int _currentScore;
    private int _currentStarCount;

    public int CurrentScore
    {
        get
        {
            return _currentScore;
        }
        set
        {
            _currentScore = value;
            // Sends a new ScoreUpdateVO with just TotalScore set.
            this.ScoreUpdateSignal.Dispatch(new ScoreUpdateVO { TotalScore = _currentScore });
        }
    }

    private int _movesMade;
    private int _movesMadeByPlayer;
    private int _movesInvalid;
    private int _shuffles;
    private int _creatureMoves;
    /// <summary>
    /// Captured once, in milliseconds since startup, when the model is constructed; nothing here
    /// resets it.
    /// </summary>
    private long _startTime = (long)(Time.realtimeSinceStartup * 1000f);
    /// <summary>
    /// Four slots that BoosterUse hands out as the same array, so callers update the counts in
    /// place.
    /// </summary>
    private int[] _boosterUse = new int[4];
    private int _hints;
    private int _destroyedBlockers;

    public int MovesMade
    {
        get
        {
            return _movesMade;
        }
        set
        {
            _movesMade = value;
            this.MovesChangedSignal.Dispatch();
        }
    }

    public int MovesMadeByPlayer
    {
        get
        {
            return _movesMadeByPlayer;
        }
        set
        {
            // Adds only the change to MovesMade, whose setter dispatches MovesChangedSignal: going
            // from 3 to 4 player moves adds 1 to MovesMade, keeping any other moves already
            // counted there.
            MovesMade += value - _movesMadeByPlayer;
            _movesMadeByPlayer = value;
        }
    }

    public int MovesInvalid
    {
        get
        {
            return _movesInvalid;
        }
        set
        {
            _movesInvalid = value;
        }
    }

    /// <summary>
    /// Default used until a level sets MovesMax.
    /// </summary>
    int _movesMax = 50;

    public int MovesMax
    {
        get
        {
            return _movesMax;
        }
        set
        {
            _movesMax = value;
            this.MovesChangedSignal.Dispatch();
        }
    }

    public int MovesLeft
    {
        get
        {
            // Counts every move: with MovesMax 50, 10 player moves and 2 other moves, MovesLeft is
            // 38.
            return _movesMax - _movesMade;
        }
    }

    public int MovesLeftBeforeHurray
    {
        get
        {
            // Counts player moves only: the same 50, 10 and 2 give 40.
            return _movesMax - _movesMadeByPlayer;
        }
    }

    public int Shuffles
    {
        get
        {
            return _shuffles;
        }
        set
        {
            _shuffles = value;
        }
    }

    public int CreatureMoves
    {
        get { return _creatureMoves; }
        set { _creatureMoves = value; }
    }

    public long StartTime
    {
        get
        {
            return _startTime;
        }
    }

    public int[] BoosterUse
    {
        get
        {
            return _boosterUse;
        }
    }

    public int Hints
    {
        get
        {
            return _hints;
        }
        set
        {
            _hints = value;
        }
    }

    public int DestroyedBlockers
    {
        get
        {
            return _destroyedBlockers;
        }
        set
        {
            _destroyedBlockers = value;
        }
    }

    public int ObjectivesLeft
    {
        get
        {
            int result = 0;

            // Keys on the selected level's goal rather than on the Goal property above.
            switch (LevelDataModel.SelectedLevel.Goal)
            {
                case LevelGoalEnum.Collect:
                    // Each evaluator reports Left as a string, and int.Parse throws
                    // FormatException if it is not a plain integer; goals outside these four give
                    // 0.
                    result = int.Parse(GoalsTracker.GetEvaluator<CollectBeetlesGoal>().Left);
                    break;

                case LevelGoalEnum.Smash:
                    result = int.Parse(GoalsTracker.GetEvaluator<EatGoal>().Left);
                    break;

                case LevelGoalEnum.Splash:
                    result = int.Parse(GoalsTracker.GetEvaluator<ConnectOrbsGoal>().Left);
                    break;

                case LevelGoalEnum.Swirl:
                    result = int.Parse(GoalsTracker.GetEvaluator<SwirlGoal>().Left);
                    break;
            }

            return result;
        }
    }

    public string backgroundOverride;
    public bool MovingAnimalDoesntCostMove;

    public BoardStateEnum CurrentState
    {
        get
        {
            return this.BoardStateManager.CurrentState;
        }
        set
        {
            // Clearing the focus first dispatches FocusedPieceChangedSignal with null before the
            // state changes.
            FocusedPiece = null;
            this.BoardStateManager.CurrentState = value;
        }
    }

    public SwitchPiecesVO SwitchPieces;

    public BoardVO BoardVo = new BoardVO();
}
