/*
 * Pulls a list of pieces into one board cell. Initialize removes each piece from the board and
 * tweens it over 0.2 after Delay to the cell's display position. Update seeks the tweens to
 * CurrentTime. Once past that, it places every piece on Position, either runs Operation per piece
 * or activates the pieces, and completes.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class MergeBoardEffect : BaseBoardEffect
{
	private Sequence _seq;

	private List<BoardPieceVO> _mergePieceList;

	private float _duration;

	[Inject]
	public IPieceOperations PieceOperations { get; set; }

	public override void Initialize()
	{
		Point position = Position;
		Vector2 vector = new Vector2(position.X + BoardConstants.BoardDisplayOffset.x, position.Y + BoardConstants.BoardDisplayOffset.y);
		_mergePieceList = TryGet<List<BoardPieceVO>>(BoardEffectAttachableEnum.MergePieceList);
		_seq = DOTween.Sequence();
		for (int i = 0; i < _mergePieceList.Count; i++)
		{
			BoardPieceVO piece = _mergePieceList[i];
			BoardVo.RemovePiece(piece);
			TweenSettingsExtensions.Insert(_seq, Delay, TweenSettingsExtensions.SetEase(DOTween.To(() => piece.PositionVector, delegate(Vector2 vec)
			{
				piece.PositionVector = vec;
			}, vector, 0.2f), Ease.OutQuad));
		}
		_seq.Pause();
		_duration = Delay + 0.2f;
		// Locks the cell for longer than the tweens last.
		BoardDataModel.BoardVo.SetTemporalLock(Position, Delay + 0.433f);
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		_seq.Goto(CurrentTime);
		if (!(CurrentTime > _duration))
		{
			return;
		}
		// Tracks whether a sun piece has been activated, so only the first sun piece in the list
		// is. Non-sun pieces are each activated.
		bool flag = false;
		foreach (BoardPieceVO mergePiece in _mergePieceList)
		{
			mergePiece.Position = Position;
			if (Operation != null)
			{
				Operation.Position = Position;
				Operation.Piece = mergePiece;
				Operation.Execute();
				continue;
			}
			mergePiece.Animation = PieceAnimationClip.DestroyImmediate;
			if (!mergePiece.BalancingPieceVo.IsSunPiece())
			{
				PieceOperations.ActivatePiece(mergePiece);
			}
			else if (!flag)
			{
				PieceOperations.ActivatePiece(mergePiece);
				flag = true;
			}
		}
		Complete();
	}
}
