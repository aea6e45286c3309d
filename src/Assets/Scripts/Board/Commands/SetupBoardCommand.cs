/*
 * Prepares a board for play and keeps itself alive until the board first reaches Idle. Execute
 * retains the command and resets the board and balancing data before loading the level. It then
 * centres the entity container, initialises gravity, mover, hints and boosters, and points the
 * casual UI canvas at the main camera. It sends analytics and a tracking event and dispatches
 * board ready. A board state listener waits for Idle, highlights goal pieces, unhooks itself and
 * releases the command.
 */
using Com.ElroRia.CasualUI;
using DG.Tweening;
using Helpers;
using strange.extensions.command.impl;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SetupBoardCommand : Command
{
    [Inject(BoardElement.EntityContainer)] public GameObject BoardEntityContainer { get; set; }
    [Inject] public BoardDataModel BoardDataModel { get; set; }
    [Inject] public IBoardGravitySystem BoardGravitySystem { get; set; }
    [Inject] public IBoardMover BoardMover { get; set; }
    [Inject] public BoardReadySignal BoardReadySignal { get; set; }
    [Inject] public ILevelLoader LevelLoader { get; set; }
    [Inject] public IHintSystem HintSystem { get; set; }
    [Inject] public Blockers Blockers { get; set; }
    [Inject] public IBoardStateManager BoardStateManager { get; set; }
    [Inject] public IBoostersManager BoostersManager { get; set; }
    [Inject] public TrackBoardStateStartEventSignal TrackBoardStateStartEventSignal { get; set; }
    [Inject] public TrackingGameDataModel TrackingGameDataModel { get; set; }
    [Inject] public ILevelDataModel LevelDataModel { get; set; }
    [Inject] public IAnalyticsService AnalyticsService { get; set; }
    [Inject] public BoardStateChangedSignal BoardStateChangedSignal { get; set; }
    [Inject] public BoardSystems BoardSystems { get; set; }
    [Inject] public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

    public override void Execute()
	{
        // Retain keeps this command alive past Execute; only CompleteBoardSetup releases it.
        Retain();

        SetupBoard();

        // The listener is added after SetupBoard returns, so state changes made during setup are
        // not seen here.
        BoardStateChangedSignal.AddListener(OnBoardStateChanged);
	}

    private void SetupBoard()
    {
        // New balancing objects are created before LoadLevel, so the board does not reuse the
        // previous board's objects.
        BoardDataModel.BoardVo.ScrollRectangle = new BoardAreaVO(0, 0, 9, 9);
        BoardDataModel.BoardVo.BalancingVo = new BalancingBoardVO();
        BoardDataModel.BoardBalancingModel.BalancingBoard = new BalancingBoardVO();
        BoardDataModel.BalancingBoard.BalancingLevelVo = new BalancingBoardLevelVO();
        
        LevelLoader.LoadLevel();

        // Centres the board on the origin using the size read after LoadLevel: a 9 by 9 board
        // gives (-4.5, -4.5).
        BoardEntityContainer.transform.localPosition = new Vector2(-(BoardDataModel.BoardVo.Columns * 0.5f), -(BoardDataModel.BoardVo.Rows * 0.5f));
       
        BoardDataModel.InteractionEnabled = true;

        BoardGravitySystem.InitializeGravity();
        BoardMover.Init();
        HintSystem.Init();
        BoostersManager.Init();


        SetCasualUICanvasToBoardCamera();
        SendLevelStartAnalytics();

        SendBoardStartEventTrackingRequest();

        BoardReadySignal.Dispatch();
		LevelMapProgressHelper.Clear();
    }

    private void SendBoardStartEventTrackingRequest()
    {
        // A new attempt id is generated for every board start.
        TrackingGameDataModel.AttemptId = Guid.NewGuid().ToString();

        TrackBoardStartEventVO trackBoardStartEventVo = new TrackBoardStartEventVO();

        trackBoardStartEventVo.BoardId = LevelDataModel.SelectedLevel.Tracking;
        trackBoardStartEventVo.LevelOrdinal = LevelDataModel.SelectedLevelData.Ordinal;
        trackBoardStartEventVo.BoardVersion = LevelDataModel.SelectedLevel.Version;
        // The seed comes from the board random helper, with Int32.MaxValue as its bound.
        trackBoardStartEventVo.GameLevelSeed = BoardRandomHelper.GetRandomInt(Int32.MaxValue);

        TrackBoardStateStartEventSignal.Dispatch(trackBoardStartEventVo);
    }

    private void SetCasualUICanvasToBoardCamera()
    {
        // Skipped when there is no UI manager instance or no canvas.
        if(CasualUIManager.Instance != null && CasualUIManager.Instance.Canvas != null)
        {
            CasualUIManager.Instance.Canvas.worldCamera = Camera.main;
        }
    }

	private void SendLevelStartAnalytics()
	{
		CustomAnalyticsVO analyticsVo = new CustomAnalyticsVO();
		analyticsVo.EventName = "Level Started - " + LevelDataModel.SelectedLevel.Id;
		analyticsVo.Parameters = null;

		AnalyticsService.TrackCustomEvent(analyticsVo);
	}


	/// <summary>
	/// Only pieces in the four goal groups get the Highlight animation; all other pieces keep their
	/// current one.
	/// </summary>
	private void HighlightGoals()
	{
		foreach (var piece in BoardDataModel.BoardVo.PieceList)
		{
			switch (piece.BalancingPieceVo.Group)
			{
				case PieceGroupEnum.CollectPiece:
				case PieceGroupEnum.OrbPiece:
				case PieceGroupEnum.SpreadPiece:
				case PieceGroupEnum.SwirlPiece:
					piece.Animation = PieceAnimationClip.Highlight;
					break;
			}
		}
	}

    private void OnBoardStateChanged(BoardStateEnum state)
    {
        // Other states are ignored, so setup stays pending until Idle is reached.
        if (state == BoardStateEnum.Idle)
        {
            HighlightGoals();
            CompleteBoardSetup();
        }
    }

    private void CompleteBoardSetup()
    {
        // The listener is removed before Release, so later Idle states do not rerun highlighting
        // on a released command.
        BoardStateChangedSignal.RemoveListener(OnBoardStateChanged);
        Release();
    }
}
