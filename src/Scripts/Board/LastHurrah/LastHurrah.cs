/*
 * Spends the remaining moves at the end of a level: each move sends a particle from the moves
 * panel to a random regular piece and turns it into a random power piece of the same colour, after
 * which power pieces on the board are destroyed one at a time. Play puts the board into
 * PlayingLastHurrah and opens a floater whose callback, StartEffect, captures the move count and
 * builds the first batch of steps. Update advances the steps by elapsed time, feeds the destroy
 * queue, and starts another pass while moves remain or releases the board state and reports
 * Complete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Com.ElroRia.CasualUI;
using System.Linq;
using strange.extensions.injector.api;

public class LastHurrah : ILastHurrah, IUpdatable
{
    public const string LastHurrahAnimationName = "active";
    /// <summary>
    /// One queued move: Delay is its start time against _currentTime, Piece and BalancingPiece stay
    /// null when there was no regular piece to convert, and Particle is created when the step
    /// starts.
    /// </summary>
    class EffectStep
    {
        public bool Playing = false;

        public BoardPieceVO Piece;
        public float Delay;
        public BalancingPieceVO BalancingPiece;
		public GameObject Particle;
    }

    /// <summary>
    /// Pending steps in start order; Update removes each one as it finishes.
    /// </summary>
    List<EffectStep> _steps = new List<EffectStep>();

    /// <summary>
    /// Pieces converted in a pass, later every power piece on the board; Update destroys them one
    /// per activation delay.
    /// </summary>
    List<BoardPieceVO> _activatePieces = new List<BoardPieceVO>();

    [Inject(BoardElement.EntityContainer)]
    public GameObject BoardEntityContainer { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IBoardStateManager BoardStateManager { get; set; }


    [Inject]
    public LastHurrahStateChangedSignal LastHurrahStateChangedSignal { get; set; }

    [Inject]
    public IPieceOperations PieceOperations { get; set; }

    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }

    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }

    [Inject]
    public IBoardGravitySystem BoardGravitySystem { get; set; }

	[Inject]
	public IScoreSystem ScoreSystem { get; set; }


    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject(CanvasEnum.BoardUI)]
    public GameObject BoardCanvas { get; set; }

    [Inject]
    public GameThemeAudioManager GameThemeAudioManager { get; set; }

    [Inject]
    public ScoreDataModel ScoreDataModel { get; set; }

    public void Initialize()
    {
        // Stays disabled until StartEffect and is disabled again once the sequence completes.
        Disabled = true;
    }

    public void Destroy()
    {

    }

    public bool Disabled { get; set; }

    /// <summary>
    /// Dispatches LastHurrahStateChangedSignal only when the value changes, so repeated assignments
    /// every frame send nothing.
    /// </summary>
    public LastHurrahStateEnum State
    {
        get
        {
            return _state;
        }
        set
        {
            if (value != _state)
            {
                _state = value;
                LastHurrahStateChangedSignal.Dispatch(value);
            }
        }
    }

    private GameObject _lastHurrahDialog;

    private LastHurrahStateEnum _state;


    /// <summary>
    /// Moves not yet turned into steps; decremented once per step in PlayEffect.
    /// </summary>
    private int _movesLeft;

    /// <summary>
    /// Time since the current pass began, compared against each step's Delay.
    /// </summary>
    private float _currentTime;
    private float _timeToNextActivation;

    /// <summary>
    /// Centre of the moves panel in the board entity container's local space, where particles
    /// start.
    /// </summary>
    private Vector3 _movesPosition;

    public void Play()
    {
        State = LastHurrahStateEnum.Waiting;

        BoardDataModel.CurrentState = BoardStateEnum.PlayingLastHurrah;

        // Retained here and released by Update only when the sequence completes.
        BoardStateManager.Retain(BoardStateEnum.PlayingLastHurrah);

        BoardHelper.DisableUiInteraction(BoardCanvas); 
        GameThemeAudioManager.PlayMusicLastHurray();

        CreateFloater();
    }

    private void CreateFloater()
    {
        // StartEffect is given as the floater's callback, so the effect begins from the dialog
        // rather than from Play.
        OpenDialogVO openDialogVO = new OpenDialogVO("LastHurrahFloater", 
                                                     new UIFloaterPropertyVO(),
                                                     StartEffect);

        _lastHurrahDialog = CasualUIManager.Instance.CreateWindowFromDescriptor(openDialogVO, true);
    }

    private void DeleteFloater()
    {
        if (_lastHurrahDialog != null)
        {
            CasualUIManager.Instance.DestroyWindow("LastHurrahFloater");
        }
    }

    /// <summary>
    /// Removes the floater, then snapshots MovesLeft and the panel position before the first pass;
    /// Disabled is cleared last.
    /// </summary>
    private void StartEffect()
    {
        DeleteFloater();

        _movesLeft = BoardDataModel.MovesLeft;

        _movesPosition = GetMovesPosition();
        
        PlayEffect();

        Disabled = false;
    }

    /// <summary>
    /// Builds one pass of steps from _movesLeft; called from StartEffect and again from Update
    /// while moves remain.
    /// </summary>
    private void PlayEffect()
    {
        _currentTime = 0;

        _timeToNextActivation = BoardAnimationConstants.LastHurrahActivationDelay;

        _activatePieces.Clear();

        if (_movesLeft > 0)
        {
            State = LastHurrahStateEnum.Active;
        }

        // Only regular pieces are candidates; the power piece picked from the three groups takes
        // the regular piece's colour.
        List<BoardPieceVO> regularPieceList = BoardDataModel.BoardVo.PieceList.FindAll((BoardPieceVO piece) =>
            {
                return piece.BalancingPieceVo.Group == PieceGroupEnum.RegularPiece;
            });
        List<PieceGroupEnum> powerPieceList = new List<PieceGroupEnum> { PieceGroupEnum.BombPiece, PieceGroupEnum.VerticalLinePiece, PieceGroupEnum.HorizontalLinePiece };


        // With no regular pieces, every remaining move becomes a pieceless step that only adds
        // score when it starts.
        if (regularPieceList.Count == 0)
        {
            while (_movesLeft > 0)
            {
                EffectStep step = new EffectStep()
                {
                    Delay = _steps.Count * BoardAnimationConstants.LastHurrahStepDelay
                };

                _steps.Add(step);

                _movesLeft--;
            }
        }
        else
        {
            while (_movesLeft > 0 && regularPieceList.Count > 0)
            {
                // Integer Random.Range excludes the upper bound, so both indices stay in range.
                // Removing the chosen piece converts each piece at most once per pass; 5 moves and
                // 3 regular pieces give 3 steps and leave 2 moves for a later pass.
                int regularPieceIndex = UnityEngine.Random.Range(0, regularPieceList.Count);
                int powerPieceIndex = UnityEngine.Random.Range(0, powerPieceList.Count);

                BoardPieceVO regularPiece = regularPieceList[regularPieceIndex];

                // Delay is the step's index times LastHurrahStepDelay, so steps start one after
                // another at 0, d, 2d and so on.
                _steps.Add(new LastHurrah.EffectStep()
                {
                    Delay = _steps.Count * BoardAnimationConstants.LastHurrahStepDelay,
                    Piece = regularPiece,
                    BalancingPiece = BoardDataModel.BoardBalancingModel.GetPieceByGroupAndColor(powerPieceList[powerPieceIndex], regularPiece.BalancingPieceVo.Color)
                });

                // Converted pieces are queued so they are destroyed after all steps finish.
                _activatePieces.Add(regularPiece);
                _movesLeft--;
                regularPieceList.RemoveAt(regularPieceIndex);
            }
        }
    }
    private void AddAnimationEffect(BoardPieceVO piece)
    {
        var particleEffect = BoardEntityFactory.CreateEffect("Board/Effects/LastHurrah");
        BoardEntityFactory.ProduceAnimationEffectComponent(particleEffect, (Point)piece.PositionVector, LastHurrahAnimationName, PieceColorEnum.None);
    }
    private void UpdateParticle(GameObject particle, Vector3 destination, float progress)
    {
        particle.transform.localPosition = Vector3.Lerp(_movesPosition, destination, progress);
    }

    private GameObject AddParticle()
    {
        GameObject particle = BoardEntityFactory.CreateEffect("Board/Effects/LastHurrahParticle");
        particle.transform.position = _movesPosition;
        return particle;
    }
    private Vector3 GetMovesPosition()
    {
        RectTransform movesPanel = UnityEngine.Object.FindObjectOfType<BoardMovesPanelViewMediator>().GetComponent<RectTransform>();
        // Takes the panel rect's centre to world space, then into the board entity container's
        // local space.
        Vector3 result = BoardEntityContainer.transform.InverseTransformPoint(movesPanel.TransformPoint(movesPanel.rect.center));

        return result;
    }

    /// <summary>
    /// Steps are checked in order each frame; a finished step is removed and the index stepped back
    /// so the following step is not skipped.
    /// </summary>
    public void Update(float deltaTime)
    {
        _currentTime += deltaTime;

        // Counts steps not yet started; when it is zero the state returns to Waiting.
        int runningEffectCount = 0;

        for (int i = 0; i < _steps.Count; i++)
        {
            var step = _steps[i];
            if (!step.Playing)
            {
                runningEffectCount++;
            }
            if (_currentTime > step.Delay)
            {
                // progress runs from 0 at the step's Delay to 1 after LastHurrahStepDuration.
                float progress = (_currentTime - step.Delay) / BoardAnimationConstants.LastHurrahStepDuration;
                if (!step.Playing)
                {
                    step.Particle = AddParticle();
                    step.Playing = true;
                    // Each started step uses up one move.
                    BoardDataModel.MovesMade++;
                }

                {
                    if (step.Piece != null)
                    {
                        // On arrival the piece scores, plays the convert effect, and
                        // ChangePieceGroupOperation gives it the power group chosen in PlayEffect.
                        if (progress >= 1)
                        {
                            step.Particle.SetActive(false);

                            PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_PieceConvert"));
                            ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.Transformation), 
                                                 step.Piece.BalancingPieceVo.Color, 
                                                 step.Piece.Position,
                                                 false);


                            AddAnimationEffect(step.Piece);
                            BoardOperation operation = BoardOperationFactory.ProduceBoardOperation<ChangePieceGroupOperation>().Add(BoardOperationAttachableEnum.Group, step.BalancingPiece.Group);
                            operation.Execute(step.Piece);
                            _steps.RemoveAt(i);
                            i--;
                        }
                        else
                        {
                            // Before arrival the particle is interpolated from the moves panel
                            // toward the piece's display position.
                            UpdateParticle(step.Particle, step.Piece.PositionDisplay, progress);
                        }
                    }
                    else
                    {
                        // A pieceless step adds the transformation score straight to CurrentScore
                        // and ends on the frame it starts.
                        BoardDataModel.CurrentScore += ScoreDataModel.GetScore(ScoreDataModel.ScoreType.Transformation);
                        step.Particle.SetActive(false);
                        _steps.RemoveAt(i);
                        i--;
                    }

                }
            }
        }

        if (runningEffectCount == 0)
        {
            State = LastHurrahStateEnum.Waiting;
        }

        if (_steps.Count == 0 && _activatePieces.Count > 0)
        {
            // Destroys one queued piece per LastHurrahActivationDelay; entries already Destroyed
            // are dropped first, so the head is retried until it reports Destroyed.
            _timeToNextActivation -= deltaTime;
            if (_timeToNextActivation <= 0)
            {
                _timeToNextActivation = BoardAnimationConstants.LastHurrahActivationDelay;
                while (_activatePieces.Count > 0 && (_activatePieces[0].Destroyed))
                {
                    _activatePieces.RemoveAt(0);
                }

                if (_activatePieces.Count > 0)
                {
                    PieceOperations.DestroyPiece(_activatePieces[0]);
                }
            }
        }

        if (_steps.Count == 0 && _activatePieces.Count == 0)
        {
            // Once the queue is empty, every power piece on the board is queued, so this continues
            // until no power piece is left.
            foreach (BoardPieceVO piece in BoardDataModel.BoardVo.PieceList)
            {
                if (piece.BalancingPieceVo.PieceType == PieceTypeEnum.PowerPiece)
                {
                    _activatePieces.Add(piece);
                }
            }
        }

        // A pass ends only when gravity is idle and no Settling state is retained, so pieces have
        // landed before more moves are converted or the sequence completes.
        if (_steps.Count == 0 && _activatePieces.Count == 0 && BoardGravitySystem.Idle && BoardStateManager.GetRetainCount(BoardStateEnum.Settling) == 0)
        {
            if (_movesLeft > 0)
            {
                PlayEffect();
            }
            else
            {
                BoardStateManager.Release(BoardStateEnum.PlayingLastHurrah);
                State = LastHurrahStateEnum.Complete;
                Disabled = true;
            }
        }



    }
}
