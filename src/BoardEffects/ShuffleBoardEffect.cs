/*
 * Animates a board shuffle by pulling every listed piece toward the board center with an
 * exponential ease-in, then sending each one out to its new position with an ease-out. Initialize
 * records each piece's start and end positions, and Update sets positions directly from the effect
 * clock, completing at 1.7 s, which is twice the half duration.
 */
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using UnityEngine;

public class ShuffleBoardEffect : BaseBoardEffect
{
    /// <summary>
    /// Length of each phase; the 1.7 s cutoffs in Update equal two of these.
    /// </summary>
    private float _shuffleHalfDuration = 0.85f;
    private Vector2 _boardCenter;
    private List<ShufflePieceVO> _boardOperationList;
    private PieceTween[] _tweens;

    private class PieceTween
    {
        public BoardPieceVO Piece;
        public Vector2 StartPosition;
        public Vector2 EndPosition;
    }

    private float Evaluate(Ease ease, float time, float duration)
    {
        // Returns eased progress from 0 to 1 for the time elapsed within duration.
        return EaseManager.Evaluate(ease, null, time, duration, 0, 0);
    }

    public override void Initialize()
    {
        _boardOperationList = TryGet<List<ShufflePieceVO>>(BoardEffectAttachableEnum.ShuffleOperationList);
        // With nothing to shuffle, the effect completes at once.
        if (_boardOperationList == null || _boardOperationList.Count == 0)
        {
            Complete();
            return;
        }

        _boardCenter = new Vector2(BoardDataModel.BoardVo.Width * 0.5f, BoardDataModel.BoardVo.Height * 0.5f);
        _tweens = new PieceTween[_boardOperationList.Count];
        for (var i = 0; i < _boardOperationList.Count; i++)
        {
            var shufflePieceVo = _boardOperationList[i];
            _tweens[i] = new PieceTween
            {
                Piece = shufflePieceVo.Piece,
                StartPosition = shufflePieceVo.Piece.PositionVector,
                EndPosition = shufflePieceVo.EndPosition + BoardConstants.BoardDisplayOffset,
            };
        }
    }

    public override void Update(float deltaTime)
    {
        base.Update(deltaTime);
        foreach (var tween in _tweens)
        {
            if (CurrentTime <= _shuffleHalfDuration)
            {
                tween.Piece.PositionVector = Vector2.Lerp(tween.StartPosition, _boardCenter, Evaluate(Ease.InExpo, CurrentTime, _shuffleHalfDuration));
            }
            else if (CurrentTime < 1.7f)
            {
                // The second phase restarts the ease from zero: at 1.0 s it evaluates 0.15 s out
                // of 0.85 s.
                tween.Piece.PositionVector = Vector2.Lerp(_boardCenter, tween.EndPosition, Evaluate(Ease.OutExpo, CurrentTime - _shuffleHalfDuration, _shuffleHalfDuration));
            }
            else
            {
                // After 1.7 s each piece is pinned to its exact end position.
                tween.Piece.PositionVector = tween.EndPosition;
            }
        }

        if (CurrentTime >= 1.7f)
        {
            Complete();
        }
    }
}
