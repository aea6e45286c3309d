/*
 * Tracks the creature piece on the board together with its star charge. It moves the creature in a
 * direction, clearing tiles through a board effect, and makes it collect adjacent pieces. Init
 * subscribes to piece updates, switches, arrival, board ready, board settled and gravity idle, and
 * the finalizer unsubscribes them again. A move computes its path and the positions to hit with
 * MovesPossibleTo, resets the charge and hands the work to a "moveCreatureEffect". When that
 * effect completes, the move is counted and collection starts. Collection removes unlocked collect
 * or spread pieces next to the creature and holds Settling while their animation plays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.elroria.ggLog;
using DG.Tweening;
using Helpers;
using UnityEngine;

public class CreatureManager : ICreatureManager
{
	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	[Inject]
	public IPieceOperations PieceOperations { get; set; }

	[Inject]
	public IBoardEffectFactory BoardEffectFactory { get; set; }

	[Inject]
	public IBoardEffectSystem BoardEffectSystem { get; set; }

	[Inject]
	public IBoardOperationFactory BoardOperationFactory { get; set; }

	[Inject]
	public IBoardStateManager BoardStateManager { get; set; }

	[Inject]
	public IBoardGravitySystem BoardGravitySystem { get; set; }

	[Inject]
	public BoardReadySignal BoardReadySignal { get; set; }

	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	[Inject]
	public CreatureStartedMovingSignal CreatureStartedMovingSignal { get; set; }

	[Inject]
	public CreatureCollectedStarsSignal CreatureCollectedStarsSignal { get; set; }

	[Inject]
	public CreatureArrivedSignal CreatureArrivedSignal { get; set; }

	[Inject]
	public CreatureCollectSignal CreatureCollectSignal { get; set; }

	[Inject]
	public MovesChangedSignal MovesChangedSignal { get; set; }

	[Inject]
	public OnSwitchCompleteSignal OnSwitchCompleteSignal { get; set; }

	[Inject]
	public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

	[Inject]
	public BoardSettledSignal BoardSettledSignal { get; set; }

	public int TotalStarsCollected { get; set; }
	public BoardPieceVO CreaturePiece { get; set; }
	public BoardOperationStack AttachedOperations { get; set; }
	public CreatureTypeEnum CreatureType { get; set; }

	int _currentStars;

	/// <summary>
	/// Every assignment also resizes the creature's hit box, so a charged creature gets a larger
	/// collider.
	/// </summary>
	public int CurrentStarsCollected
	{
		get { return _currentStars; }
		set
		{
			_currentStars = value;
			RescaleHitBox();
		}
	}

	public bool Charged
	{
		get { return CurrentStarsCollected > 0; }
		// Setting Charged true sets exactly one star, and setting it false clears all stars.
		set { CurrentStarsCollected = value ? 1 : 0; }
	}

	[PostConstruct]
	public void Init()
	{
		BoardDataModel.BoardVo.OnPieceUpdated += OnPieceUpdated;
		BoardGravitySystem.OnBecameIdle += CollectPiecesAround;
		OnSwitchCompleteSignal.AddListener(OnSwitchComplete);
		CreatureArrivedSignal.AddListener(ExecuteAttachedOperation);
		BoardReadySignal.AddListener(OnBoardReady);
		BoardSettledSignal.AddListener(CollectPiecesAround);
	}

	~CreatureManager()
	{
		BoardDataModel.BoardVo.OnPieceUpdated -= OnPieceUpdated;
		BoardGravitySystem.OnBecameIdle -= CollectPiecesAround;
		OnSwitchCompleteSignal.RemoveListener(OnSwitchComplete);
		CreatureArrivedSignal.RemoveListener(ExecuteAttachedOperation);
		BoardReadySignal.RemoveListener(OnBoardReady);
		BoardSettledSignal.RemoveListener(CollectPiecesAround);
	}

	void OnPieceUpdated(BoardPieceVO piece)
	{
		// Only the first creature-group piece whose entity exists is adopted; later updates are
		// ignored once CreaturePiece is set.
		if (CreaturePiece == null 
		&& piece.BalancingPieceVo.Group == PieceGroupEnum.CreaturePiece)
		{
			_creature = BoardEntityFactory.GetEntityByName(piece.Name);
			
			// In case of pieceType that is creature without cretureComponent - set it
			if (_creature != null)
			{
				PieceCreatureComponent component = _creature.GetComponent<PieceCreatureComponent>();
				if (component == null)
				{
					component = _creature.AddComponent<PieceCreatureComponent>();
				}
			
				CreaturePiece = piece;
				// Starts an empty stack that OnBoardReady and ExecuteAttachedOperation append to.
				AttachedOperations = BoardOperationFactory.ProduceBoardOperation<BoardOperationStack>();
			}
		}
	}

	void OnBoardReady()
	{
		if (CreaturePiece != null)
		{
			AttachedOperations += BoardOperationFactory.GetAttachedOperations(CreaturePiece.Position);
		}
	}

	void OnSwitchComplete(SwitchPiecesVO switchPieces)
	{
		bool hasSwitched = switchPieces.SwitchedPiece == CreaturePiece
		                   || switchPieces.RelatedPiece == CreaturePiece;
		if (hasSwitched)
		{
			ExecuteAttachedOperation();
			CollectPiecesAround(CreaturePiece.Position);
		}
	}

	/// <summary>
	/// Appends the operations attached at the creature's current tile to the accumulated stack,
	/// then executes the whole stack there. It runs on arrival and after a switch.
	/// </summary>
	void ExecuteAttachedOperation()
	{
		AttachedOperations += BoardOperationFactory.GetAttachedOperations(CreaturePiece.Position);
		AttachedOperations.Execute(CreaturePiece.Position);
	}

	/// <summary>
	/// Checks one tile and, through destroyedPositions, records tiles the move should hit. Empty
	/// tiles are passable and recorded. Destructible pieces are recorded and are passable unless
	/// they are a blocker with state above 1. Activatable pieces are recorded but stop the move,
	/// and any other piece blocks without being recorded. Missing, None or Hole tiles and
	/// out-of-bounds positions fail.
	/// </summary>
	bool CanMoveTo(Point destination, List<Point> destroyedPositions = null)
	{
		bool canMoveTo = false;
		if (BoardHelper.IsPositionWithinBoardBounds(destination, BoardDataModel.BoardVo))
		{
			BoardTileVO destinationTile = BoardDataModel.BoardVo.GetTileAt(destination);
			BoardPieceVO destinationPiece = BoardDataModel.BoardVo.GetPieceAtTile(destination);
			canMoveTo = destinationTile != null
				&& destinationTile.BalancingTileVo.TileType != TileTypeEnum.None
				&& destinationTile.BalancingTileVo.TileType != TileTypeEnum.Hole;
			if (canMoveTo)
			{
				if (destinationPiece != null)
				{
					if (destinationPiece.BalancingPieceVo.Destructible)
					{
						if (destinationPiece.BalancingPieceVo.PieceType == PieceTypeEnum.BlockerPiece
							&& destinationPiece.CurrentState > 1)
						{
							canMoveTo = false;
						}

						if (destroyedPositions != null)
						{
							destroyedPositions.Add(destination);
						}
					}
					else if (destinationPiece.BalancingPieceVo.Activatable)
					{
						canMoveTo = false;
						if (destroyedPositions != null)
						{
							destroyedPositions.Add(destination);
						}
					}
					else
					{
						canMoveTo = false;
					}
				}
				else if (destroyedPositions != null)
				{
					destroyedPositions.Add(destination);
				}
			}
		}

		return canMoveTo;
	}

	/// <summary>
	/// Counts steps recursively; each step needs moves and charge left and a passable destination.
	/// For example, with 3 moves, 1 charge and empty, empty, then a plain destructible tile, the
	/// result is 3. A blocker in state 1 on the first tile gives 1, because charge drops to 0 after
	/// it. With zero charge, CanMoveTo is never called, so nothing is recorded.
	/// </summary>
	int MovesPossibleTo(Point position, Point direction, int movesLeft, int chargeLeft,
		List<Point> destroyedPositions = null)
	{
		int movesMade = 0;
		Point destination = position + direction;
		if (chargeLeft > 0 && movesLeft > 0 && CanMoveTo(destination, destroyedPositions))
		{
			// If not own destroyable piece, charge usage is over
			BoardPieceVO destinationPiece = BoardDataModel.BoardVo.GetPieceAtTile(destination);
			if (destinationPiece != null)
			{
				if (destinationPiece.Locked
				    || !destinationPiece.BalancingPieceVo.Destructible
				    || destinationPiece.BalancingPieceVo.PieceType == PieceTypeEnum.BlockerPiece)
				{
					chargeLeft = 0;
				}
			}

			movesMade = MovesPossibleTo(destination, direction, movesLeft - 1, chargeLeft, destroyedPositions) + 1;
		}

		return movesMade;
	}

	/// <summary>
	/// Starts from the creature's tile with a fixed budget of 3 moves and the current stars as
	/// charge.
	/// </summary>
	public int MovesPossibleTo(Point direction, List<Point> destroyedPositions = null)
	{
		return MovesPossibleTo(
			CreaturePiece.Position,
			direction,
			3,
			CurrentStarsCollected,
			destroyedPositions);
	}

	Point _direction;
	BoardDirectionEnum _directionEnum;
	Point _destination;

	public void Move(Point direction)
	{
		_direction = direction;
		_directionEnum = BoardDirectionEnumHelper.GetEnumByPoint(direction);
		Move();
	}

	public void CollectStars(int count, bool dispatchSignal = true)
	{
		TotalStarsCollected += count;
		CurrentStarsCollected += count;
		if (dispatchSignal)
		{
			CreatureCollectedStarsSignal.Dispatch(count);
		}
	}

	void Move()
	{
		if (!BoardDataModel.InteractionEnabled)
		{
			return;
		}

		List<Point> destroyedPositions = new List<Point>();
		int moves = MovesPossibleTo(_direction, destroyedPositions);
		// Proceeds even with zero moves when an activatable neighbour was recorded, so it still
		// gets hit.
		if (moves > 0 || destroyedPositions.Count > 0)
		{
			_destination = CreaturePiece.Position + _direction * moves;
			BoardPieceVO lastTilePiece = BoardDataModel.BoardVo.GetPieceAtTile(destroyedPositions.Last());
			bool destinationBlocked = false;
			// When moves is above zero, at least one position was recorded, so Last has an
			// element. The flag marks a stop on a blocker in state 1 or lower, or on a locked
			// piece.
			if (moves > 0 && lastTilePiece != null)
			{
				destinationBlocked =
					lastTilePiece.BalancingPieceVo.PieceType == PieceTypeEnum.BlockerPiece
						&& lastTilePiece.CurrentState <= 1
					|| lastTilePiece.HasLock;
			}

			// Spending the charge also shrinks the hit box through the setter.
			CurrentStarsCollected = 0;

			CreatureStartedMovingSignal.Dispatch(_directionEnum, destroyedPositions.Count, destinationBlocked);
			BoardDataModel.CreatureMoves++;
			ProduceEffect(destroyedPositions);
		}
	}

	GameObject _creature;
	BoxCollider _creatureHitBox;

	void ProduceEffect(List<Point> destroyedPositions)
	{
		IBoardEffect moveCreatureEffect = BoardEffectFactory.ProduceBoardEffect(
			"moveCreatureEffect",
			_destination,
			CreaturePiece);
		moveCreatureEffect.Add(BoardEffectAttachableEnum.DestroyPositionsList, destroyedPositions);
		moveCreatureEffect.Operation =
			BoardOperationFactory.ProduceBoardOperation<DestroyPieceAtOperation>()
			+ BoardOperationFactory.ProduceBoardOperation<GetAttachedOperations>();
		// Counts the move for the player only after the effect finishes and only when creature
		// moves aren't free, then collects around the destination.
		moveCreatureEffect.OnComplete = (BoardEffectResultVO result) =>
		{
			if (!BoardDataModel.MovingAnimalDoesntCostMove) {
				BoardDataModel.MovesMadeByPlayer++;
			}
			CollectPiecesAround(_destination);
		};

		BoardEffectSystem.AddEffect(moveCreatureEffect);
	}

	public void CollectPiecesAround()
	{
		if (CreaturePiece != null)
		{
			CollectPiecesAround(CreaturePiece.Position);
		}
	}

	void CollectPiecesAround(Point position)
	{
		CoroutineHelper.Start(CollectPiecesAroundRoutine());
	}

	bool _isCollecting;

	readonly Point[] _directions = {Point.Right, Point.Top, Point.Left, Point.Bottom};

	System.Collections.IEnumerator CollectPiecesAroundRoutine()
	{
		// Skips while a previous run is waiting on its animation. The flag is set only after the
		// scan, so it covers just that wait.
		if (_isCollecting)
		{
			yield break;
		}

		bool somethingToCollect = false;
		foreach (Point direction in _directions)
		{
			// Checks the four orthogonal neighbours, and each matching piece is destroyed
			// immediately.
			BoardPieceVO piece = BoardDataModel.BoardVo.GetPieceAtTileExact(CreaturePiece.Position + direction);
			if (piece != null && ShouldCollect(piece))
			{
				somethingToCollect = true;
				DestroyCollectedPiece(piece);
			}
		}

		if (somethingToCollect)
		{
			_isCollecting = true;
			BoardStateManager.Retain(BoardStateEnum.Settling);
			CreatureCollectSignal.Dispatch();
			// Creature types without an entry skip the wait, and Settling is released right away.
			if (BoardConstants.CollectAnimationTime.ContainsKey(CreatureType))
			{
				yield return new WaitForSeconds(BoardConstants.CollectAnimationTime[CreatureType]);
			}
			_isCollecting = false;
			BoardStateManager.Release(BoardStateEnum.Settling);
		}
	}

	bool ShouldCollect(BoardPieceVO piece)
	{
		return !piece.HasLock && (piece.BalancingPieceVo.Group == PieceGroupEnum.CollectPiece ||
								  piece.BalancingPieceVo.Group == PieceGroupEnum.SpreadPiece);
	}

	void DestroyCollectedPiece(BoardPieceVO piece)
	{
		// The piece leaves the board model first, so board queries stop seeing it even while its
		// animation finishes.
		BoardDataModel.BoardVo.RemovePiece(piece);

		GameObject pieceEntity = BoardEntityFactory.GetEntityByName(piece.Name);
		PieceDisplay pieceDisplay = pieceEntity != null ? pieceEntity.GetComponent<PieceDisplay>() : null;
		SkeletonAnimation animation = pieceDisplay != null ? pieceDisplay.CurrentSkeletonAnimation : null;
		Spine.TrackEntry trackEntry = animation != null ? animation.state.GetCurrent(0) : null;

		// If the current Spine animation on track 0 is still playing, the tile is locked and
		// destruction waits for the rest. For example, EndTime 1.0 and Time 0.25 give a
		// 0.75-second delay.
		if (trackEntry != null && trackEntry.Time < trackEntry.EndTime)
		{
			float delay = trackEntry.EndTime - trackEntry.Time;
			BoardDataModel.BoardVo.SetTemporalLock(piece.Position, delay);
			CoroutineHelper.Start(DelayedDestroy(piece, delay));
		}
		else
		{
			PieceOperations.DestroyPiece(piece);
		}
	}

	System.Collections.IEnumerator DelayedDestroy(BoardPieceVO piece, float delay)
	{
		yield return new WaitForSeconds(delay);

		PieceOperations.DestroyPiece(piece);
	}
	
	void RescaleHitBox()
	{
		if (_creature)
		{
			// Caches the collider on first use; nothing happens until the creature entity has been
			// found.
			if (_creatureHitBox == null)
			{
				_creatureHitBox = _creature.GetComponent<BoxCollider>();
			}

			if (_creatureHitBox)
			{
				BoxCollider boxCollider = _creature.GetComponent<BoxCollider>();
				// A charged creature gets a collider 1.666 times the base size, and an uncharged
				// one gets unit size.
				boxCollider.size = Charged ? Vector3.one * 1.666f : Vector3.one;
			}
			else
			{
				GGLog.LogWarning("No 'BoxCollider' on creature found!", LogMessageType.CREATURES);
			}
		}
	}
}
