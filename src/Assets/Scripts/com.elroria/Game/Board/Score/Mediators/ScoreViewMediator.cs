using System.Linq;
using strange.extensions.mediation.impl;
using UnityEngine;

public class ScoreViewMediator : Mediator
{
	[Inject]
	public ScoreView View { get; set; }

	[Inject]
	public BoardDataModel BoardDataModel { get; set; }


	[Inject]
	public EndLevelSignal EndLevelSignal { get; set; }

	[Inject]
	public BoardReadySignal BoardReadySignal { get; set; }

	[Inject]
	public ScoreUpdateSignal ScoreUpdateSignal { get; set; }

	public override void OnRegister()
	{

		ScoreUpdateSignal.AddListener(OnScoreUpdate);
		EndLevelSignal.AddListener(OnLevelEnd);
		// The board is set up only once, so this listener is dropped after its first call.
		BoardReadySignal.AddOnce(OnBoardSetupCompleted);
	}

	public override void OnRemove()
	{
		ScoreUpdateSignal.RemoveListener(OnScoreUpdate);
		EndLevelSignal.RemoveListener(OnLevelEnd);
    }

    /// <summary>
    /// Construct the view once the view has been created and the signals compelted
    /// </summary>
    private void OnBoardSetupCompleted() {

		// The last threshold is used as the total score. For thresholds {1000, 2000, 3000}, the
		// total is 3000. The list must not be empty, or index Count - 1 is out of range.
		var thresholds = BoardDataModel.BalancingBoard.BalancingLevelVo.StarThresholds;
		View.Construct(thresholds[thresholds.Count - 1], thresholds.ToArray());
	}
	/// <summary>
	/// Called at the end of level, so the view can reset itself
	/// </summary>
	private void OnLevelEnd()
	{
		View.RestartView();
	}

    /// <summary>
    /// Called from the game, when the score has changed
    /// </summary>
    /// <param name="scoreUpdateVo">Score data</param>
    private void OnScoreUpdate(ScoreUpdateVO scoreUpdateVo)
	{
		View.UpdateView(scoreUpdateVo.TotalScore);
	}
}
