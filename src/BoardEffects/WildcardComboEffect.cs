/*
 * Slides a piece to the effect's position over 0.3 s, running the operation at its origin first
 * and at the destination on arrival, then puts the piece back on the board there.
 */
using DG.Tweening;
using UnityEngine;

public class WildcardComboEffect : BaseBoardEffect
{
	[Inject]
	public CreatureArrivedSignal CreatureArrivedSignal { get; set; }

	private Sequence _seq;

	public override void Initialize()
	{
		var endPosition = new Vector2(Position.X + BoardConstants.BoardDisplayOffset.x, Position.Y + BoardConstants.BoardDisplayOffset.y);
		_seq = DOTween.Sequence();
		_seq.SetEase(Ease.Linear);
		_seq.Insert(Delay, DOTween.To(() => Piece.PositionVector, vec => Piece.PositionVector = vec, endPosition, 0.3f).SetEase(Ease.Linear));
		BoardDataModel.BoardVo.SetTemporalLock(Piece.Position, 0.5f);
		// The destination stays locked 0.1 s longer than the origin.
		BoardDataModel.BoardVo.SetTemporalLock(Position, 0.6f);
		_seq.Pause();

		Operation.Execute(Piece.Position);
		BoardDataModel.BoardVo.RemovePiece(Piece);
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		_seq.Goto(CurrentTime);
		if (_seq.IsComplete())
		{
			Operation.Execute(Position);

			Piece.Position = Position;
			// Arrival is signalled only after the piece is back in the board data.
			BoardVo.AddPiece(Piece);

			CreatureArrivedSignal.Dispatch();
			Complete();
		}
	}
}
