/*
 * Runs a bomb blast centred on the effect's Position. Initialize collects every in-bounds tile of
 * a square of the given radius and plays the explosion animation. It also builds a per-tile map of
 * operation stacks that chain attached operations outward from the centre. Once the delay has
 * passed, Update executes each tile's stack and the shared Operation, starts a shockwave and, for
 * a primary bomb, spawns a secondary bomb piece. It then completes.
 */
using System.Collections.Generic;
using UnityEngine;

public class BombBoardEffect : BaseBoardEffect
{
	[Inject] public IBoardOperationFactory BoardOperationFactory { get; set; }
	[Inject] public IBoardGravitySystem BoardGravitySystem { get; set; }
	[Inject] public IPieceOperations PieceOperations { get; set; }
	[Inject] public BoardEntityFactory BoardEntityFactory { get; set; }

	/// <summary>
	/// In-bounds tiles of the blast square, e.g. radius 1 at (0,0) keeps only (0,0), (1,0), (0,1)
	/// and (1,1).
	/// </summary>
	List<Point> _positions;
	/// <summary>
	/// Per-tile operation stacks filled by Spread; tiles never reached stay null and are skipped in
	/// Update.
	/// </summary>
	BoardDictionary<BoardOperationStack> _operations;
	bool _secondary;
	int _radius;

	/// <summary>
	/// Gets or creates the stack for this tile, then appends the stack passed in from the neighbour
	/// it was reached from and this tile's own attached operations, so each tile inherits
	/// everything along its path from the centre.
	/// </summary>
	private BoardOperationStack Spread(Point position, BoardOperationStack operations)
	{
		BoardOperationStack tileOperation = _operations[position];
		if (tileOperation == null)
		{
			BoardOperationStack newStack = new BoardOperationStack();
			_operations[position] = newStack;
			tileOperation = newStack;
		}
		tileOperation.AddOperation(operations);
		tileOperation.AddOperation(BoardOperationFactory.GetAttachedOperations(position));
		return tileOperation;
	}

	
	/// <summary>
	/// Walks from position up to countDirection1 steps along direction1 and countDirection2 steps
	/// along direction2, covering one quadrant rectangle. Each tile passes its own stack on to the
	/// next tiles. An out-of-bounds tile ends that branch, and a tile reached along several paths
	/// receives additions on every visit.
	/// </summary>
	private void Spread(Point position, Point direction1, Point direction2, int countDirection1, int countDirection2,
		BoardOperationStack operations)
	{
		if (BoardHelper.IsPositionWithinBoardBounds(position, BoardVo))
		{
			BoardOperationStack tileOperation = Spread(position, operations);
			if (countDirection1 > 0)
			{
				Spread(position + direction1, direction1, direction2, countDirection1 - 1, countDirection2, tileOperation);
			}
			if (countDirection2 > 0)
			{
				Spread(position + direction2, direction1, direction2, countDirection1, countDirection2 - 1, tileOperation);
			}
		}
	}
	
	private void ProduceBombExplosionEffect(BoardPieceVO piece)
	{
		// The animation name depends on whether the exploding piece belongs to the plain bomb
		// group.
		string prefabName = piece.BalancingPieceVo.Group == PieceGroupEnum.BombPiece ? "block_1" : "block_2";

		GameObject gameObject = BoardEntityFactory.CreateEffect("Board/Effects/BombBlock");
		BoardEntityFactory.ProduceAnimationEffectComponent(gameObject, (Point)piece.PositionVector, prefabName, piece.BalancingPieceVo.Color);
	}

	public override void Initialize()
	{
		_positions = new List<Point>();
		_operations = new BoardDictionary<BoardOperationStack>();
		_secondary = TryGet<bool>(BoardEffectAttachableEnum.BombEffectSecondary);
		Result = new BoardEffectResultVO();
		Result.StartPosition = Position;
		Result.EffectColor = Piece.BalancingPieceVo.Color;

		ProduceBombExplosionEffect(Piece);

		// Radius defaults to 1 when no radius attachment is present; 2 selects the larger
		// secondary piece in CreateSecondaryEffect.
		_radius = ContainsKey(BoardEffectAttachableEnum.BombEffectRadius)
			? TryGet<int>(BoardEffectAttachableEnum.BombEffectRadius)
			: 1;

		for (int column = Position.X - _radius; column <= Position.X + _radius; column++)
		{
			for (int row = Position.Y - _radius; row <= Position.Y + _radius; row++)
			{
				if (BoardHelper.IsPositionWithinBoardBounds(column, row, BoardVo))
				{
					_positions.Add(new Point(column, row));
				}
			}
		}

		// Locks the centre tile for the effect delay plus 0.4 seconds.
		BoardVo.SetTemporalLock(Position, Delay + 0.4f);

		BoardOperationStack operation = BoardOperationFactory.GetAttachedOperations(Position);

		BoardOperationStack originOperation = operation;
		_operations[Position] = originOperation;
		// The eight calls pair every axis with both perpendicular directions, so together they
		// reach every tile of the square, e.g. Right/Top covers the upper-right quadrant.
		Spread(Position, Point.Right, Point.Top, _radius, _radius, originOperation);
		Spread(Position, Point.Right, Point.Bottom, _radius, _radius, originOperation);
		Spread(Position, Point.Top, Point.Right, _radius, _radius, originOperation);
		Spread(Position, Point.Top, Point.Left, _radius, _radius, originOperation);
		Spread(Position, Point.Left, Point.Top, _radius, _radius, originOperation);
		Spread(Position, Point.Left, Point.Bottom, _radius, _radius, originOperation);
		Spread(Position, Point.Bottom, Point.Right, _radius, _radius, originOperation);
		Spread(Position, Point.Bottom, Point.Left, _radius, _radius, originOperation);
	}

	void CreateSecondaryEffect()
	{
		// A radius of 2 selects the mega secondary group; every other radius uses the regular
		// secondary group.
		PieceGroupEnum group = _radius == 2 ? PieceGroupEnum.MegaBombPieceSecondary : PieceGroupEnum.BombPieceSecondary;
		BalancingPieceVO balancing = BoardDataModel.BoardBalancingModel.GetPieceByGroupAndColor(group, Piece.BalancingPieceVo.Color);
		BoardPieceVO secondaryPiece = PieceOperations.CreatePiece(Position, balancing, true).Piece;
		
		if (secondaryPiece != null)
		{
			// The handler unsubscribes itself on its first run, so it fires only once, on the
			// first time gravity goes idle.
			System.Action secondaryBombAction = null;
			secondaryBombAction = () =>
			{
				BoardGravitySystem.OnBecameIdle -= secondaryBombAction;
				BoardStateManager.Release(BoardStateEnum.Settling);
				secondaryPiece.Animation = PieceAnimationClip.Destroy;
				PieceOperations.ActivatePiece(secondaryPiece);
				BoardDataModel.BoardVo.RemovePiece(secondaryPiece);
			};
			
			BoardGravitySystem.OnBecameIdle += secondaryBombAction;
			// Settling stays retained until the handler releases it after gravity goes idle, at
			// which point the secondary piece is played, activated and removed.
			BoardStateManager.Retain(BoardStateEnum.Settling);
		}
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);

		if (CurrentTime > Delay)
		{
			foreach (Point position in _positions)
			{
				BoardPieceVO piece = BoardVo.GetPieceAtTile(position);
				// The piece may be null for an empty tile, and it is still recorded as an affected
				// entry.
				Result.AffectedPiecesList.Add(new BoardEffectResultVO.AffectedPiece(){Piece = piece});

				if (_operations[position] != null)
				{
					_operations[position].Execute(position);
				}
				Operation.Execute(position);
			}

			BoardGravitySystem.StartShockwave(Position, 1, 2.1016216f);
			
			// The secondary flag is set on bombs created as secondaries, so a secondary bomb does
			// not spawn another.
			if (!_secondary)
			{
				CreateSecondaryEffect();
			}

			Complete();
		}
	}
}
