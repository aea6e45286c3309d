/*
 * Clears the whole board as a ripple outward from Position. Initialize schedules one step per
 * tile, delayed by the tile's distance from the origin. It adds water spreading on Splash levels
 * and turns gravity and the mover off. Update runs the shared Operation at each tile whose time
 * has come, and once no steps remain it turns both systems back on and completes.
 */
using System.Collections.Generic;
using DG.Tweening;
using Helpers;
using UnityEngine;

public class ClearBoardEffect : BaseBoardEffect
{
	[Inject] public BoardEntityFactory BoardEntityFactory { get; set; }
	[Inject] public IBoardGravitySystem BoardGravitySystem { get; set; }
	[Inject] public IBoardMover BoardMover { get; set; }
	[Inject] public IBoardOperationFactory BoardOperationFactory { get; set; }

	List<EffectStep> _steps;

	struct EffectStep
	{
		public Point Position;
		public BoardPieceVO Piece;
		public float Delay;
	}

	public override void Initialize()
	{
		_steps = new List<EffectStep>();

		foreach (BoardTileVO tile in BoardVo.TileList)
		{
			float distance = BoardHelper.GetDistance(tile.Position, Position);
			// The delay comes only from distance, not from randomness: tiles farther from the
			// origin fire later by ClearBoardStepDelay per unit.
			float randomDelay = BoardAnimationConstants.ClearBoardStartDelay + distance * BoardAnimationConstants.ClearBoardStepDelay;
			
			EffectStep step = new EffectStep()
			{
				Delay = Delay + randomDelay,
				Position = tile.Position
			};
			_steps.Add(step);
		}

		if (BoardDataModel.Goal == LevelGoalEnum.Splash)
		{
			Operation += BoardOperationFactory.ProduceBoardOperation<SpreadWaterOperation>();
		}
		// Gravity and the mover stay disabled until every step has run, so pieces don't fall into
		// tiles before the ripple reaches them.
		BoardGravitySystem.Disabled = true;
		BoardMover.Disabled = true;
		
		ProduceAnimationEffect();
	}
	
	private void ProduceAnimationEffect()
	{
		GameObject gameObject = BoardEntityFactory.CreateEffect("Board/Effects/ColorColoringCombo");
		BoardEntityFactory.ProduceAnimationEffectComponent(gameObject, (Vector2)Position, "remove");
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);

		// Due steps are removed in place, and the index only advances past steps that are not yet
		// due.
		for (int i = 0; i < _steps.Count;)
		{
			EffectStep step = _steps[i];
			if (CurrentTime > step.Delay)
			{
				Operation.Position = step.Position;
				Operation.Execute();
				_steps.RemoveAt(i);
			}
			else
			{
				i++;
			}
		}

		if (_steps.Count == 0)
		{
			BoardGravitySystem.Disabled = false;
			BoardMover.Disabled = false;
			Complete();
		}
	}
}
