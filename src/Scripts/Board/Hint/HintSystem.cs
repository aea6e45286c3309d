/*
 * Finds a move to suggest on the board and, after the board has stayed idle for a delay, plays
 * hint animations on the pieces involved, or requests a board shuffle when nothing is found and
 * the creature is not charged. Signal handlers stop any running hint and restart the countdown
 * when pieces are switched or the board leaves Idle, and queue a new search when it returns to
 * Idle. Update works in priority order: a pending shuffle, then a pending search through GetHint,
 * then the countdown that calls StartHintAnimation. GetHint fills _hintPieces, StartHintAnimation
 * applies its clips, and StopHintAnimation restores them and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintSystem : IHintSystem, IUpdatable
{
    /// <summary>
    /// One piece chosen for the current hint, with the clip to play on it; OriginalAnimationClip is
    /// captured when the hint is built.
    /// </summary>
    private class HintPiece
    {
        public BoardPieceVO Piece;
        public PieceAnimationClip HintAnimationClip;
        public PieceAnimationClip OriginalAnimationClip;
    }

    [Inject]
    public ShuffleBoardSignal ShuffleBoardSignal { get; set; }

    [Inject]
    public IMatchTestCalculator MatchTestCalculator { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public SwitchPiecesSignal SwitchPiecesSignal { get; set; }

    [Inject]
    public OnSwitchCompleteSignal OnSwitchCompleteSignal { get; set; }

    [Inject]
    public ICreatureManager CreatureManager { get; set; }

    [Inject]
    public BoardStateChangedSignal BoardStateChangedSignal { get; set; }

    [Inject]
    public IComboTestCalculator ComboTestCalculator { get; set; }

    private List<HintPiece> _hintPieces;

    /// <summary>
    /// Countdown to the next StartHintAnimation; Update reloads it from _hintDelay each time it
    /// reaches zero.
    /// </summary>
    private float _timeToNextHint = 4.944f;

    /// <summary>
    /// Value the countdown is reset to; it starts at 4.944 and becomes 2.8 once the board returns
    /// to Idle or a switch is rejected, and nothing here sets it back.
    /// </summary>
    private float _hintDelay = 4.944f;

    private bool _playingHintAnimation;

    public bool Disabled { get; set; }

    private Dictionary<BoardDirectionEnum, PieceAnimationClip> _hintAnimationDictionary;

    /// <summary>
    /// Set by GetHint when no hint exists and the creature is not charged; Update dispatches the
    /// shuffle once the board is Idle.
    /// </summary>
    private bool _shuffleBoard;

    /// <summary>
    /// Requests a fresh GetHint on the next Update; true after Init and after each return to Idle.
    /// </summary>
    private bool _getHint;

    /// <summary>
    /// Must run before Update or any of the signals fire, since it creates the list and lookup
    /// table they use.
    /// </summary>
    public void Init()
    {
        _hintPieces = new List<HintPiece>();
        _hintAnimationDictionary = GetHintAnimationDictionary();
        _getHint = true;
        SwitchPiecesSignal.AddListener(OnPiecesSwitched);
        OnSwitchCompleteSignal.AddListener(OnSwitchComplete);
        BoardStateChangedSignal.AddListener(OnBoardStateChanged);
    }

    ~HintSystem()
    {
        SwitchPiecesSignal.RemoveListener(OnPiecesSwitched);
        OnSwitchCompleteSignal.RemoveListener(OnSwitchComplete);
        BoardStateChangedSignal.RemoveListener(OnBoardStateChanged);
    }

    /// <summary>
    /// Maps a switch direction to the clip that shows that move; None maps to the wiggle used for
    /// pieces that only need highlighting.
    /// </summary>
    public Dictionary<BoardDirectionEnum, PieceAnimationClip> GetHintAnimationDictionary()
    {
        Dictionary<BoardDirectionEnum, PieceAnimationClip> result = new Dictionary<BoardDirectionEnum, PieceAnimationClip>();

        result[BoardDirectionEnum.Right] = PieceAnimationClip.HintMoveRight;
        result[BoardDirectionEnum.Up] = PieceAnimationClip.HintMoveUp;
        result[BoardDirectionEnum.Left] = PieceAnimationClip.HintMoveLeft;
        result[BoardDirectionEnum.Down] = PieceAnimationClip.HintMoveDown;

        result[BoardDirectionEnum.None] = PieceAnimationClip.HintWiggle;

        return result;
    }

    /// <summary>
    /// Lets StopHintAnimation tell whether a piece still shows a hint clip, so clips set elsewhere
    /// in the meantime are not overwritten with Idle.
    /// </summary>
    public bool IsHintAnimation(PieceAnimationClip clip)
    {
        return clip == PieceAnimationClip.HintMoveRight
               || clip == PieceAnimationClip.HintMoveUp
               || clip == PieceAnimationClip.HintMoveLeft
               || clip == PieceAnimationClip.HintMoveDown
               || clip == PieceAnimationClip.HintWiggle;
    }

    private void OnPiecesSwitched(SwitchPiecesVO switchPiecesVo)
    {
        StopHintAnimation();
    }

    private void OnSwitchComplete(SwitchPiecesVO switchPiecesVo)
    {
        // A rejected switch shortens both the running countdown and the delay to 2.8, so the next
        // hint comes sooner.
        if (!switchPiecesVo.Valid)
        {
            _timeToNextHint = _hintDelay = 2.8f;

        }
    }

    /// <summary>
    /// Any state other than Idle hides the hint; returning to Idle schedules a new search. In both
    /// branches the countdown restarts from the full delay.
    /// </summary>
    private void OnBoardStateChanged(BoardStateEnum state)
    {
        if (state != BoardStateEnum.Idle)
        {
            StopHintAnimation();
        }
        else
        {
            _hintDelay = 2.8f;
            _getHint = true;
        }

        _timeToNextHint = _hintDelay;
    }


    /// <summary>
    /// Stops any hint that is playing before searching, so its pieces get their clips restored
    /// before the list is refilled.
    /// </summary>
    public void GetHint()
    {
        _getHint = false;
        _shuffleBoard = false;

        StopHintAnimation();

        bool hintFound = false;

        //look for combo hints first
        ComboHintTestResult comboResult = ComboTestCalculator.TestComboHint(BoardDataModel.BoardVo);

        if (comboResult != null && comboResult.ComboFound)
        {
            hintFound = true;
            _hintPieces.Clear();
            // Each combo piece is animated toward the other: the piece at PiecePosition2 gets the
            // clip for PiecePosition1 - PiecePosition2, so positions (3,4) and (4,4) give (-1,0)
            // for that piece and (1,0) for the other.
            Point hintDirection1 = (comboResult.PiecePosition1 - comboResult.PiecePosition2);
            PieceAnimationClip animationClip1 = _hintAnimationDictionary[BoardDirectionEnumHelper.GetEnumByPoint(hintDirection1)];
            _hintPieces.Add(GetHintPiece(comboResult.PiecePosition2, animationClip1));

            Point hintDirection2 = (comboResult.PiecePosition2 - comboResult.PiecePosition1);
            PieceAnimationClip animationClip2 = _hintAnimationDictionary[BoardDirectionEnumHelper.GetEnumByPoint(hintDirection2)];
            _hintPieces.Add(GetHintPiece(comboResult.PiecePosition1, animationClip2));
        }
        else
        {
            // Without a combo a regular match is tried; pieces already in the matching shape
            // wiggle and the neighbouring piece that must move gets a directional clip.
            MatchHintTestResult result = MatchTestCalculator.TestHintMatchesWithPowerPieces(BoardDataModel.BoardVo, 0, null);

            if (result != null && result.MatchFound)
            {
                hintFound = true;
                _hintPieces.Clear();

                foreach (Point point in result.MatchPointList)
                {
                    _hintPieces.Add(GetHintPiece(point, PieceAnimationClip.HintWiggle));
                }

                //mark final piece as well

                Point hintDirection = (result.TargetSwitchPosition - result.NeighbourPointToShapeMatch);
                // The vector runs from the neighbour to TargetSwitchPosition, so the clip shows
                // the swap that completes the match.
                PieceAnimationClip animationClip = _hintAnimationDictionary[BoardDirectionEnumHelper.GetEnumByPoint(hintDirection)];

                _hintPieces.Add(GetHintPiece(result.NeighbourPointToShapeMatch, animationClip));
            }
        }

        // When neither search finds anything and the creature is not charged, a shuffle is
        // requested; Update dispatches it only once the board is Idle.
        if (!hintFound && !CreatureManager.Charged)
        {
            _shuffleBoard = true;
        }
    }

    /// <summary>
    /// Captures the piece's current clip together with the hint clip; returns null when the tile
    /// has no piece.
    /// </summary>
    private HintPiece GetHintPiece(Point position, PieceAnimationClip clip)
    {
        HintPiece result = null;

        BoardPieceVO piece = BoardDataModel.BoardVo.GetPieceAtTile(position);
        if (piece != null)
        {
            result = new HintPiece()
                {
                    Piece = piece,
                    OriginalAnimationClip = piece.Animation,
                    HintAnimationClip = clip
                };
        }

        return result;
    }

    private void SetPieceAnimation(HintPiece hintPiece, PieceAnimationClip pieceAnimationClip)
    {
        //we don't want to break some critical animations so we block changes
        if (hintPiece.Piece.Animation != PieceAnimationClip.Destroy 
            && hintPiece.Piece.Animation != PieceAnimationClip.DestroyImmediate)
        {
            hintPiece.Piece.Animation = pieceAnimationClip;
        }
    }

    public void StartHintAnimation()
    {
        // Hints show only on an Idle board and when not Disabled; Update has already reloaded the
        // countdown, so a skipped hint waits another full delay.
        if (BoardDataModel.CurrentState != BoardStateEnum.Idle || Disabled)
        {
            return;
        }
        foreach (HintPiece hintPiece in _hintPieces)
        {
            SetPieceAnimation(hintPiece, hintPiece.HintAnimationClip);
            hintPiece.Piece.Animate = true;
        }
        _playingHintAnimation = true;

        // Counts each time a hint is shown.
        BoardDataModel.Hints++;
    }

    public void StopHintAnimation()
    {
        // Nothing to undo unless StartHintAnimation has run since the last stop.
        if (!_playingHintAnimation)
        {
            return;
        }

        foreach (HintPiece hintPiece in _hintPieces)
        {
            if (IsHintAnimation(hintPiece.Piece.Animation))
            {
                SetPieceAnimation(hintPiece, PieceAnimationClip.Idle);

            }
        }

        _playingHintAnimation = false;
        // With the list emptied, pieces can only be shown again after another GetHint.
        _hintPieces.Clear();
    }


    #region IUpdatable implementation

    public void Initialize()
    {
    }

    public void Destroy()
    {
    }

    public void Update(float deltaTime)
    {
        // A pending shuffle blocks both the search and the countdown until the board is Idle.
        if (_shuffleBoard)
        {
            if (BoardDataModel.CurrentState == BoardStateEnum.Idle)
            {
                _shuffleBoard = false;
                ShuffleBoardSignal.Dispatch();
            }
        }
        else if (_getHint)
        {
            GetHint();
        }
        else
        {
            _timeToNextHint -= deltaTime;
            if (_timeToNextHint <= 0)
            {
                _timeToNextHint = _hintDelay;

                StartHintAnimation();
            }

        }
    }

    #endregion
}
