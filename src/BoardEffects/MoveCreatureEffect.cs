/*
 * Moves a piece to the effect's target tile on a timed tween, clearing the tiles listed under
 * DestroyPositionsList one by one along the way. Initialize builds a paused DOTween sequence,
 * locks the origin, the destination and each path tile for staggered times, takes the piece off
 * the board and queues one step per path tile. Update scrubs the sequence to the effect clock and
 * resolves each step that has come due. Once the tween and all steps have finished, the piece is
 * placed on the destination and its arrival is signalled.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MoveCreatureEffect : BaseBoardEffect
{
	[Inject]
	public IBoardGravitySystem BoardGravitySystem { get; set; }

	[Inject]
	public CreatureArrivedSignal CreatureArrivedSignal { get; set; }

	[Inject]
	public IPieceOperations PieceOperations { get; set; }

	[Inject]
	public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

	[Inject]
	public AudioClipNamingHelper AudioClipNamingHelper { get; set; }

	[Inject]
	public IBoardEffectFactory BoardEffectFactory { get; set; }

	[Inject]
	public IBoardEffectSystem BoardEffectSystem { get; set; }

	[Inject]
	public CreatureCollectedStarsSignal CreatureCollectedStarsSignal { get; set; }

	[Inject]
	public ICreatureManager CreatureManager { get; set; }

	[Inject]
	public ScoreDataModel ScoreDataModel { get; set; }

	private Sequence _seq;

	private List<EffectStep> _steps;

	private struct EffectStep
	{
		public Point Position;
		public float Delay;
	}

	public override void Initialize()
	{
		var endPosition = new Vector2(Position.X + BoardConstants.BoardDisplayOffset.x, Position.Y + BoardConstants.BoardDisplayOffset.y);
		var destroyPositionsList = TryGet<List<Point>>(BoardEffectAttachableEnum.DestroyPositionsList);
		var delayBetweenSteps = 0.2f;
		// With three path tiles the first part is 3, so the tween runs 3 × 0.2 = 0.6 s; with no
		// path tiles the length comes from the distance to the end instead.
		var firstPartDuration = (destroyPositionsList.Count > 0) ? destroyPositionsList.Count : delayBetweenSteps * Vector2.Distance(Piece.PositionVector, endPosition);
		_seq = DOTween.Sequence();
		_seq.SetEase(Ease.Linear);
		// The tween is inserted at Delay so it waits for the effect's own start offset, and the
		// sequence only moves when Update scrubs it with Goto.
		_seq.Insert(Delay, DOTween.To(() => Piece.PositionVector, vec => Piece.PositionVector = vec, endPosition, firstPartDuration * delayBetweenSteps).SetEase(Ease.Linear));
		BoardDataModel.BoardVo.SetTemporalLock(Piece.Position, 0.5f);
		// The destination lock outlasts every path lock: with three path tiles it is 0.5 + 0.1 × 4
		// = 0.9 s, against 0.6, 0.7 and 0.8 s for the path.
		BoardDataModel.BoardVo.SetTemporalLock(Position, 0.5f + 0.1f * (destroyPositionsList.Count + 1));
		_seq.Pause();
		_steps = new List<EffectStep>(destroyPositionsList.Count);
		for (var i = 0; i < destroyPositionsList.Count; i++)
		{
			// Step i comes due once the clock passes 0.2 × i, so path tiles are cleared in list
			// order at 0.2 s intervals.
			_steps.Add(new EffectStep
			{
				Delay = delayBetweenSteps * i,
				Position = destroyPositionsList[i]
			});
			BoardDataModel.BoardVo.SetTemporalLock(destroyPositionsList[i], 0.5f + 0.1f * (i + 1));
		}

		// The piece leaves the board data for the flight and is added back only on arrival.
		BoardDataModel.BoardVo.RemovePiece(Piece);
		Operation.Execute(Piece.Position);
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);

		_seq.Goto(CurrentTime);
		// Several due steps can be resolved in one frame; the loop stops at the first step that is
		// not yet due.
		while (_steps.Count > 0)
		{
			EffectStep step = _steps[0];
			if (step.Delay < CurrentTime)
			{
				var pieceAtTile = BoardVo.GetPieceAtTile(step.Position);
				if (pieceAtTile != null)
				{
					ScoreSystem.ShowSingleScore(pieceAtTile, ScoreDataModel.GetFactor(ScoreDataModel.FactorType.AnimalFactor));
					PlaySoundEffectSignal.Dispatch(new PlaySoundVo(AudioClipNamingHelper.GetRandomMovementDestroy()));
					if (pieceAtTile.BalancingPieceVo.Group == PieceGroupEnum.BombPiece)
					{
						BoardDataModel.BoardVo.RemovePiece(pieceAtTile);
						Operation.Execute(step.Position);
						pieceAtTile.Animation = PieceAnimationClip.Destroy;
						PieceOperations.ActivateChargingPiece(pieceAtTile);
						var bombEffect = BoardEffectFactory.ProduceBoardEffect("bombEffect", step.Position, pieceAtTile, null, 0);
						bombEffect.Add(BoardEffectAttachableEnum.BombEffectSecondary, true);
						BoardEffectSystem.AddEffect(bombEffect);
					}
					else if (_steps.Count == 1 && pieceAtTile.BalancingPieceVo.IsSunPiece())
					{
						// A sun piece is collected, for one star, only on the final remaining
						// step.
						BoardDataModel.BoardVo.RemovePiece(pieceAtTile);
						base.Operation.Execute(step.Position);
						CreatureManager.CollectStars(1, false);
						CreatureCollectedStarsSignal.Dispatch(1);
						PieceOperations.DestroyPiece(pieceAtTile);
					}
					else
					{
						base.Operation.Execute(step.Position);
					}
				}
				else
				{
					Operation.Execute(step.Position);
				}

				_steps.RemoveAt(0);
				continue;
			}
			break;
		}
		// Finishing needs both the tween ended and every step resolved, whichever comes last.
		if (_seq.IsComplete() && _steps.Count == 0)
		{
			Piece.Position = Position;
			// Anything still on the destination is destroyed before the piece is added there.
			if (BoardVo.GetPieceAtTile(Position) != null)
			{
				PieceOperations.DestroyAll(Position);
			}
			BoardVo.AddPiece(Piece);
			CreatureArrivedSignal.Dispatch();
			Complete();
		}
	}
}
