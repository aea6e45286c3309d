/*
 * Plays the colour-bomb combo as a timeline of delayed steps. Initialize takes the target colour
 * from SecondPiece, or from a random affected piece, and gathers every affected piece of that
 * colour sorted by distance. For each one it queues a beam, a fizz and the operation, then adds
 * the bomb's own animations, its removal and the final Complete. Update fires each step's Action
 * once after CurrentTime passes its Delay, then feeds it the elapsed time every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ColorBoardEffect : BaseBoardEffect
{
	/// <summary>
	/// One timeline entry: Action runs once, and Update then runs every frame with the time since
	/// Delay.
	/// </summary>
	protected class EffectStep
	{
		public float Delay;

		public bool Playing;

		public Action Action;

		public Action<float> Update;
	}

	private const float ColorBombStartAnimationDuration = 0.2f;

	private const float ColorBombBeamDefaultDistance = 8f;

	protected bool ChangeBalancing;

	protected List<ColorBoardEffectHelper.EffectPiece> Pieces;

	protected float Duration;

	protected BoardOperation AttachedOperations;

	protected readonly List<EffectStep> Steps = new List<EffectStep>();

	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	[Inject]
	public IBoardOperationFactory BoardOperationFactory { get; set; }

	[Inject]
	public IPieceOperations PieceOperations { get; set; }

	[Inject]
	public BoardBalancingModel BoardBalancingModel { get; set; }

	/// <summary>
	/// A piece qualifies only if it has a colour and is a game piece, a power piece or in the
	/// collect group.
	/// </summary>
	protected virtual bool AffectedByColorEffect(BoardPieceVO piece)
	{
		bool flag = piece.BalancingPieceVo.Color != PieceColorEnum.None && (piece.BalancingPieceVo.PieceType == PieceTypeEnum.GamePiece || piece.BalancingPieceVo.PieceType == PieceTypeEnum.PowerPiece || piece.BalancingPieceVo.Group == PieceGroupEnum.CollectPiece);
		return flag;
	}

	public override void Initialize()
	{
		Result = new BoardEffectResultVO();
		// With a balancing change, ExecuteOperation skips power and collect pieces, and
		// AddActivateSteps destroys them one by one instead.
		ChangeBalancing = Operation != null && Operation.Contains<ChangePieceBalancingOperation>();
		if (SecondPiece == null)
		{
			SecondPiece = ColorBoardEffectHelper.GetRandomAffectedPiece(BoardVo.PieceList, AffectedByColorEffect);
		}
		// No piece to take a colour from, so the bomb is removed at once and the effect finishes.
		if (SecondPiece == null)
		{
			CompleteColorBoardEffect();
			return;
		}
		SecondPiece.MatchDisabled = true;
		OverrideShader(BoardEntityFactory.GetEntityByName(Piece.Name), "Puzzler/FlyingShader");
		AttachedOperations = ColorBoardEffectHelper.GetAttachedOperations(BoardOperationFactory, Piece.Position, SecondPiece.Position);
		Pieces = ColorBoardEffectHelper.GetDistanceSortedAffectedPieces(BoardVo.PieceList, SecondPiece.BalancingPieceVo.Color, Piece.PositionDisplay, AffectedByColorEffect);
		// Every beam is out after one selection delay per piece, plus Delay, plus one beam length.
		// The bomb's cell stays locked 0.2 past that.
		float beamsEndTime = Pieces.Count * BoardAnimationConstants.ColorEffectPieceSelectionDelay + Delay + BoardAnimationConstants.ColorEffectBeamDuration;
		BoardVo.SetTemporalLock(Piece.Position, beamsEndTime + 0.2f);
		float maxDistance = ((Pieces.Count <= 0) ? 0f : Pieces.Last().Distance);
		int pieceIndex = 0;
		while (pieceIndex < Pieces.Count)
		{
			ColorBoardEffectHelper.EffectPiece piece = Pieces[pieceIndex];
			float beamTime = pieceIndex * BoardAnimationConstants.ColorEffectPieceSelectionDelay;
			float fizzTime = beamTime + BoardAnimationConstants.ColorEffectBeamDuration;
			// Shockwave hits are spread by relative distance after the beams end. The farthest
			// piece is hit at beamsEndTime plus the full shockwave duration, and a piece at half
			// that distance is hit halfway through.
			float shockwaveTime = beamsEndTime + piece.Distance / maxDistance * BoardAnimationConstants.ColorEffectShockwaveDuration;
			AddEffectStep(beamTime, delegate
			{
				AddBeamEffect(piece);
			});
			AddEffectStep(fizzTime, delegate
			{
				piece.Piece.Animation = PieceAnimationClip.Fizzing;
			});
			Result.AffectedPiecesList.Add(new BoardEffectResultVO.AffectedPiece
			{
				Piece = piece.Piece,
				Delay = shockwaveTime
			});
			AddEffectStep(shockwaveTime, delegate
			{
				ExecuteOperation(piece.Piece);
			});
			BoardVo.SetTemporalLock(piece.Piece.Position, shockwaveTime + 0.2f);
			// Duration ends at the latest shockwave time, which is where the activation steps and
			// Complete are scheduled.
			Duration = Mathf.Max(Duration, shockwaveTime);
			pieceIndex++;
		}
		Piece.Animation = PieceAnimationClip.Highlight;
		AddEffectStep(0.2f, delegate
		{
			Piece.Animation = PieceAnimationClip.Loop;
		});
		AddEffectStep(beamsEndTime, delegate
		{
			Piece.Animation = PieceAnimationClip.Destroy;
			BoardVo.RemovePiece(Piece);
		});
		AddActivateSteps();
		AddEffectStep(Duration, delegate
		{
			if (SecondPiece != null)
			{
				SecondPiece.MatchDisabled = false;
			}
			Complete();
		});
	}

	/// <summary>
	/// Queues one destroy per affected piece, starting at Duration, and pushes Duration on by the
	/// activation delay each time. With 3 pieces starting from Duration 1, they fall at 1, 1+d and
	/// 1+2d, and the later Complete step runs at 1+3d. Pieces already destroyed by then are
	/// skipped.
	/// </summary>
	protected void AddActivateSteps()
	{
		if (!ChangeBalancing)
		{
			return;
		}
		int index = 0;
		while (index < Result.AffectedPiecesList.Count)
		{
			BoardEffectResultVO.AffectedPiece affectedPiece = Result.AffectedPiecesList[index];
			AddEffectStep(Duration, delegate
			{
				if (affectedPiece.Piece != null && !affectedPiece.Piece.Destroyed)
				{
					PieceOperations.DestroyPiece(affectedPiece.Piece);
				}
			});
			Duration += BoardAnimationConstants.ColorEffectPieceActivationDelay;
			index++;
		}
	}

	/// <summary>
	/// Points both the main and the attached operations at the piece and runs the attached ones. It
	/// then runs the main one, unless a balancing change is underway and the piece is a power or
	/// collect piece. The return value tells callers whether the main operation ran.
	/// </summary>
	protected bool ExecuteOperation(BoardPieceVO piece)
	{
		bool result = false;
		piece.Animation = PieceAnimationClip.Idle;
		BoardOperation boardOperation = Operation;
		AttachedOperations.Piece = (boardOperation.Piece = piece);
		BoardOperation boardOperation3 = Operation;
		AttachedOperations.Position = (boardOperation3.Position = piece.Position);
		if (AttachedOperations != null)
		{
			AttachedOperations.Execute();
		}
		if (!ChangeBalancing || (piece.BalancingPieceVo.PieceType != PieceTypeEnum.PowerPiece && piece.BalancingPieceVo.Group != PieceGroupEnum.CollectPiece))
		{
			Operation.Execute();
			result = true;
		}
		return result;
	}

	protected void CompleteColorBoardEffect()
	{
		Piece.Animation = PieceAnimationClip.Destroy;
		BoardVo.RemovePiece(Piece);
		if (SecondPiece != null)
		{
			SecondPiece.MatchDisabled = false;
		}
		Complete();
	}

	protected virtual GameObject AddBeamEffect(ColorBoardEffectHelper.EffectPiece piece)
	{
		// The beam angle is converted to degrees from the x/y direction. The y scale stretches the
		// beam to reach the target, so a distance of 4 gives 0.5.
		float z = Mathf.Atan2(piece.Vector.x, piece.Vector.y) * 57.29578f;
		GameObject gameObject = BoardEntityFactory.CreateEffect("Board/Effects/ColorBombBeam");
		BoardEntityFactory.ProduceAnimationEffectComponent(gameObject, (Point)Piece.PositionVector, "colour_bomb_beam", PieceColorEnum.None);
		gameObject.transform.localPosition = Piece.PositionDisplay;
		gameObject.transform.Rotate(Vector3.back, z);
		gameObject.transform.localScale = new Vector3(1f, piece.Distance / 8f, 1f);
		return gameObject;
	}

	protected void AddEffectStep(float delay, Action action, Action<float> update = null)
	{
		Steps.Add(new EffectStep
		{
			Delay = delay,
			Action = action,
			Update = update
		});
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		// Count is re-read on each pass, so steps that an Action adds during this loop are reached
		// in the same pass.
		for (int i = 0; i < Steps.Count; i++)
		{
			EffectStep effectStep = Steps[i];
			if (!(CurrentTime > effectStep.Delay))
			{
				continue;
			}
			if (!effectStep.Playing)
			{
				effectStep.Playing = true;
				if (effectStep.Action != null)
				{
					effectStep.Action();
				}
			}
			if (effectStep.Update != null)
			{
				effectStep.Update(CurrentTime - effectStep.Delay);
			}
		}
	}
}
