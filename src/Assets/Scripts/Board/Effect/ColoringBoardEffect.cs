/*
 * A variant of the colour effect that recolours instead of clearing. It picks a target colour and
 * sends a particle from the bomb to each piece of that colour, nearest first. On each arrival it
 * runs the operation or, when that is skipped, swaps the piece to the bomb's colour within its
 * group. At the final Duration, CompleteColorBoardEffect removes the bomb.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class ColoringBoardEffect : ColorBoardEffect
{
	protected override bool AffectedByColorEffect(BoardPieceVO piece)
	{
		// A yellow bomb leaves collect-group pieces alone; otherwise the base rules apply.
		bool flag = piece.BalancingPieceVo.Group != PieceGroupEnum.CollectPiece || !(base.Piece.BalancingPieceVo.Color == PieceColorEnum.Yellow);
		return piece.BalancingPieceVo.Color != PieceColorEnum.None && flag && (piece.BalancingPieceVo.PieceType == PieceTypeEnum.GamePiece || piece.BalancingPieceVo.PieceType == PieceTypeEnum.PowerPiece || piece.BalancingPieceVo.Group == PieceGroupEnum.CollectPiece);
	}

	public override void Initialize()
	{
		base.Result = new BoardEffectResultVO();
		base.ChangeBalancing = Operation != null && Operation.Contains<ChangePieceBalancingOperation>();
		// A missing target, or one in the bomb's own colour, is replaced by the first piece of the
		// most common qualifying colour. If the most common colour is the bomb's, the runner-up is
		// used. An empty bucket yields null and ends the effect.
		if (SecondPiece == null || SecondPiece.BalancingPieceVo.Color == base.Piece.BalancingPieceVo.Color)
		{
			List<List<BoardPieceVO>> colorSortedAffectedPieces = ColorBoardEffectHelper.GetColorSortedAffectedPieces(base.BoardVo.PieceList, AffectedByColorEffect);
			BoardPieceVO boardPieceVO = colorSortedAffectedPieces[0].FirstOrDefault();
			if (boardPieceVO != null && base.Piece.BalancingPieceVo.Color == boardPieceVO.BalancingPieceVo.Color)
			{
				boardPieceVO = colorSortedAffectedPieces[1].FirstOrDefault();
			}
			SecondPiece = boardPieceVO;
		}
		if (SecondPiece == null)
		{
			CompleteColorBoardEffect();
			return;
		}
		SecondPiece.MatchDisabled = true;
		OverrideShader(BoardEntityFactory.GetEntityByName(base.Piece.Name), "Puzzler/FlyingShader");
		base.AttachedOperations = ColorBoardEffectHelper.GetAttachedOperations(BoardOperationFactory, base.Piece.Position, SecondPiece.Position);
		base.Pieces = ColorBoardEffectHelper.GetDistanceSortedAffectedPieces(base.BoardVo.PieceList, SecondPiece.BalancingPieceVo.Color, base.Piece.PositionDisplay, AffectedByColorEffect);
		float num = base.Pieces.Count * BoardAnimationConstants.ColorEffectPieceSelectionDelay + base.Delay + BoardAnimationConstants.ColoringEffectParticleDuration;
		base.BoardVo.SetTemporalLock(base.Piece.Position, num + 0.2f);
		for (int i = 0; i < base.Pieces.Count; i++)
		{
			ColorBoardEffectHelper.EffectPiece piece = base.Pieces[i];
			float delay = (float)i * BoardAnimationConstants.ColorEffectPieceSelectionDelay;
			// Arrival time. For example, the third piece with a 0.1 selection delay and a 0.5
			// particle duration launches at 0.2 and is recoloured at 0.7.
			float num2 = delay + BoardAnimationConstants.ColoringEffectParticleDuration;
			AddEffectStep(delay, delegate
			{
				GameObject gameObject = AddBeamEffect(piece);
				// The particle flies to the piece over the particle duration. Its tween is paused
				// and driven by a step added with the same delay, which Update reaches in the same
				// pass and then feeds the elapsed time.
				Tween tween = ShortcutExtensions.DOLocalMove(gameObject.transform, piece.Piece.PositionDisplay, BoardAnimationConstants.ColoringEffectParticleDuration).Pause();
				AddEffectStep(delay, null, delegate(float f)
				{
					tween.Goto(f);
				});
			});
			base.Result.AffectedPiecesList.Add(new BoardEffectResultVO.AffectedPiece
			{
				Piece = piece.Piece,
				Delay = num2
			});
			AddEffectStep(num2, delegate
			{
				if (!ExecuteOperation(piece.Piece))
				{
					BoardOperation boardOperation = Operation;
					// A bomb with no colour falls back to executing the original operation.
					if (base.Piece.BalancingPieceVo.Color != PieceColorEnum.None)
					{
						BalancingPieceVO pieceByGroupAndColor = BoardBalancingModel.GetPieceByGroupAndColor(piece.Piece.BalancingPieceVo.Group, base.Piece.BalancingPieceVo.Color);
						boardOperation = BoardOperationFactory.ProduceBoardOperation<ChangePieceBalancingOperation>().Add(BoardOperationAttachableEnum.BalancingPiece, pieceByGroupAndColor);
						boardOperation.Piece = piece.Piece;
					}
					boardOperation.Execute();
				}
			});
			base.BoardVo.SetTemporalLock(piece.Piece.Position, num2 + 0.2f);
			base.Duration = Mathf.Max(base.Duration, num2);
		}
		base.Piece.Animation = PieceAnimationClip.Loop;
		AddActivateSteps();
		AddEffectStep(base.Duration, CompleteColorBoardEffect);
	}

	protected override GameObject AddBeamEffect(ColorBoardEffectHelper.EffectPiece piece)
	{
		float z = Mathf.Atan2(piece.Vector.x, piece.Vector.y) * 57.29578f;
		GameObject gameObject = BoardEntityFactory.CreateEffect("Board/Effects/ColoringBombBeam");
		BoardEntityFactory.ProduceAnimationEffectComponent(gameObject, (Point)base.Piece.PositionVector, "particle", base.Piece.BalancingPieceVo.Color);
		gameObject.transform.localPosition = base.Piece.PositionDisplay;
		gameObject.transform.Rotate(Vector3.back, z);
		return gameObject;
	}
}
