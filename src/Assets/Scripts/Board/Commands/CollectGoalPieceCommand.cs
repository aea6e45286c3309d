using strange.extensions.command.impl;
using UnityEngine;

/// <summary>
/// Flies a collected goal piece to its goal on the board's HUD, then counts it for the goal.
/// </summary>
public class CollectGoalPieceCommand : Command
{
	[Inject(BoardElement.EntityContainer)] public GameObject BoardEntityContainer { get; set; }
	[Inject] public CollectGoalPieceVO CollectGoalPieceVo { get; set; }
	[Inject] public IBoardEffectFactory BoardEffectFactory { get; set; }
	[Inject] public IBoardEffectSystem BoardEffectSystem { get; set; }

	public override void Execute()
	{
		CollectGoalPieceVO collectGoalPieceVo = CollectGoalPieceVo;
		Vector2 destination = BoardHelper.WorldToBoardPosition(collectGoalPieceVo.GoalEvaluator.GraphicPosition, BoardEntityContainer);

		IBoardEffect collectEffect = BoardEffectFactory.ProduceBoardEffect("collectPieceEffect", collectGoalPieceVo.BoardPiece, collectGoalPieceVo.DelayToComplete);
		collectEffect.Add(BoardEffectAttachableEnum.CollectDestination, destination);
		collectEffect.OnComplete = result =>
		{
			collectGoalPieceVo.BoardPiece.Animation = PieceAnimationClip.Destroy;
			collectGoalPieceVo.OnComplete(collectGoalPieceVo);
		};

		BoardEffectSystem.AddEffect(collectEffect);
	}
}
