using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clears a row (removeRowEffect) or a column (removeColumnEffect): from the effect's position outwards,
/// one tile further every step, the operation runs on each tile of the line.
/// </summary>
public class LineBoardEffect : BaseBoardEffect
{
	List<EffectStep> _steps;

	struct EffectStep
	{
		public Point Position;
		public float Delay;
	}

	public override void Initialize()
	{
		_steps = new List<EffectStep>();
		Result = new BoardEffectResultVO();
		Result.StartPosition = Position;
		if (Piece != null)
		{
			Result.EffectColor = Piece.BalancingPieceVo.Color;
		}

		bool horizontal = TryGet<OrientationEnum>(BoardEffectAttachableEnum.LineEffectOrientation) == OrientationEnum.Horizontal;
		int length = horizontal ? BoardVo.Width : BoardVo.Height;

		for (int i = 0; i < length; i++)
		{
			Point position = horizontal ? new Point(i, Position.Y) : new Point(Position.X, i);
			if (BoardHelper.IsPositionWithinBoardBounds(position, BoardVo))
			{
				int distance = horizontal ? Mathf.Abs(i - Position.X) : Mathf.Abs(i - Position.Y);
				float delay = Delay + distance * BoardAnimationConstants.LinePieceRemoveStepDelay;

				_steps.Add(new EffectStep { Position = position, Delay = delay });
				BoardVo.SetTemporalLock(position, delay + BoardAnimationConstants.LineBoardEffectTemporalLockDuration);
			}
		}

		_steps.Sort((a, b) => a.Delay.CompareTo(b.Delay));
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);

		while (_steps.Count > 0 && CurrentTime > _steps[0].Delay)
		{
			EffectStep step = _steps[0];
			Result.AffectedPiecesList.Add(new BoardEffectResultVO.AffectedPiece { Piece = BoardVo.GetPieceAtTile(step.Position), Delay = step.Delay });
			Operation.Execute(step.Position);
			_steps.RemoveAt(0);
		}

		if (_steps.Count == 0)
		{
			Complete();
		}
	}
}
