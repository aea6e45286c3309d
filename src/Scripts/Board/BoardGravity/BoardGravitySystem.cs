/*
 * Animates falling board pieces frame by frame and turns landings into bounces, match checks,
 * sounds and idle notifications. Callers queue a piece with MovePiece or knock pieces loose with
 * StartShockwave. Each Update then moves every queued piece toward its destination under constant
 * acceleration and stops it on arrival. On a later Update, fast landers bounce back against
 * gravity and slow ones leave the list. InitializeGravity must run first: it creates the
 * moving-piece list and the board-sized shockwave map and subscribes to piece removal, which
 * Destroy undoes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class BoardGravitySystem : IBoardGravitySystem, IUpdatable
{
	// Injections.
    [Inject] public BoardDataModel BoardDataModel { get; set; }
	[Inject] public IMatchSystem MatchSystem { get; set; }
    [Inject] public AudioClipNamingHelper AudioClipNamingHelper { get; set; }
    [Inject] public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }


	// Public properties.
	public bool Disabled { get; set; }
	/// <summary>
	/// Starts false, so the first Update that finds nothing moving and no temporal locks fires the
	/// idle transition.
	/// </summary>
	public bool Idle { get; private set; }

	public event Action<bool> OnIdleStateChanged;
	public event Action OnBecameIdle;
	public event Action<IBoardGravityPiece> OnPieceLanded;


	// Private properties.
	BoardVO board { get{ return BoardDataModel.BoardVo; } }
	/// <summary>
	/// A piece stays in this list after arriving until a later Update handles its landing.
	/// </summary>
	List<IBoardGravityPiece> _movingPieces;
	/// <summary>
	/// Pieces that bounced during the current UpdateMovement call; cleared at its end.
	/// </summary>
	List<IBoardGravityPiece> _bouncePieces;
	/// <summary>
	/// One flag per tile, marking tiles already pushed so each tile is pushed at most once per
	/// StartShockwave.
	/// </summary>
	bool[,] _shockwaveMap;
    /// <summary>
    /// Starts at 0, so no landing sound plays during the first 0.3 seconds of game time.
    /// </summary>
    float _lastLandingSoundActivationTime;



    public void Initialize()
    {

    }

	public void Destroy()
	{
        board.OnPieceRemoved -= OnPieceRemoved;
	}

	/// <summary>
	/// Only pieces still flagged Moving are dropped from the list here.
	/// </summary>
	void OnPieceRemoved(BoardPieceVO piece)
	{
		if (piece.Moving)
		{
			_movingPieces.Remove(piece);
		}
	}

	public void InitializeGravity()
	{
		_movingPieces = new List<IBoardGravityPiece> ();
		_bouncePieces = new List<IBoardGravityPiece> ();

		_shockwaveMap = new bool[board.Width, board.Height];

        board.OnPieceRemoved += OnPieceRemoved;
	}   

	/// <summary>
	/// Velocity is left unchanged, so a piece redirected mid-flight keeps its speed; the Contains
	/// check keeps a piece from being queued twice.
	/// </summary>
	public void MovePiece(IBoardGravityPiece piece, UnityEngine.Vector2 destination)
	{
		piece.Moving = true;
		piece.Destination = destination;
		piece.MoveVector = destination - piece.PositionVector;
		if (!_movingPieces.Contains (piece)) {
			_movingPieces.Add (piece);
		}
	}

	bool CanPieceBePushedBack(BoardPieceVO piece)
	{
		return piece != null && !piece.Locked && !piece.Moving;
	}

	/// <summary>
	/// Pushes every tile in the (2 × radius + 1)-wide square around center, e.g. the 3 × 3 block
	/// for radius 1, plus each tile upstream of those against gravity. Then every other piece on
	/// the board gets a smaller push away from center that fades with distance.
	/// </summary>
	public void StartShockwave(Point center, int radius, float velocity = 2.1016216f)
	{
		int size = radius * 2 + 1;

		// Clear the shockwave map.
		Array.Clear (_shockwaveMap, 0, _shockwaveMap.Length);
		for (int y = 0; y < size; y++)
		{
			for (int x = 0; x < size; x++)
			{
				Point position = new Point (center.X + x - radius, center.Y + y - radius);
				PushBack (position, velocity);
			}
		}

        // Effect range is 5 tiles for radius 1, otherwise 9.
        float maxDistance = radius == 1 ? 5f : 9f;
		foreach (BoardPieceVO piece in board.PieceList)
		{
			AddShockwave (piece.Position, center, maxDistance);
		}
	}

	/// <summary>
	/// Walks recursively against each tile's gravity direction, stopping at the board edge or at a
	/// tile already marked. A pushable piece that is not yet queued gets its own tile as
	/// destination and the gravity direction as MoveVector, so its negative velocity first lifts it
	/// against gravity before acceleration brings it back.
	/// </summary>
	void PushBack(Point position, float velocity)
	{
		if (BoardHelper.IsPositionWithinBoardBounds (position, board) &&
            !_shockwaveMap [position.X, position.Y])
		{
            _shockwaveMap [position.X, position.Y] = true;

			BoardPieceVO piece = board.GetPieceAtTile (position);
            Point dir = BoardDirectionEnumHelper.GetDirectionVector(board.BalancingVo.GravityDirectionList [BoardHelper.GetIndexFromPosition (position)]);
			if (piece != null && CanPieceBePushedBack (piece)) 
			{
				piece.Velocity -= velocity;
				if (!_movingPieces.Contains (piece)) 
				{
					piece.Moving = true;
					piece.MatchDisabled = true;
					piece.Destination = position + BoardConstants.BoardDisplayOffset;
                    piece.MoveVector = dir;
					_movingPieces.Add (piece);
				}
			}
			PushBack (position - dir, velocity);
		}
	}

	/// <summary>
	/// Skips pieces within 0.9 of center, pieces already queued and locked or moving pieces.
	/// Example: radius 5 and distance 2 give maxPush = (1 − 2/5) × 0.2 = 0.12, acceleration = 2 ×
	/// 0.12 / 0.2² = 6, and a velocity drop of 6 × 0.2 = 1.2.
	/// </summary>
	void AddShockwave(Point position, Point center, float radius)
	{
		UnityEngine.Vector2 difference = center - position;
		float distance = difference.magnitude;
        BoardPieceVO piece = board.GetPieceAtTile(position);
        if (piece != null && CanPieceBePushedBack(piece) &&
            !_movingPieces.Contains(piece) &&
			distance > 0.9f && radius > 0 &&
			BoardHelper.IsPositionWithinBoardBounds (position, board))
		{
            float maxPush = (1 - distance / radius) * 0.2f;
			if (maxPush > 0)
			{
                float duration = 0.2f;

                // d = 0.5 * a * t^2 -> a = 2 * d / t^2
                float acceleration = 2 * maxPush / (duration * duration);
                // v = v0 + a * t
                float velocityChange = acceleration * duration;
                piece.Velocity -= velocityChange;
                piece.Acceleration = acceleration;

				piece.Moving = true;
				piece.MatchDisabled = true;
				piece.Destination = position + BoardConstants.BoardDisplayOffset;
                // A piece resting on its destination moves along MoveVector, which points toward
                // center, so the negative velocity carries it away from center first.
                piece.MoveVector = difference;
                // The handler clears the custom acceleration on arrival and then removes itself,
                // so later moves use the default acceleration. It is declared before assignment so
                // the lambda can refer to itself.
                Action<IBoardGravityPiece> onReachedDestination = null;
                onReachedDestination = (gravityPiece) =>
                {
                    piece.Acceleration = null;
                    piece.OnReachedDestination -= onReachedDestination;
                };
                piece.OnReachedDestination += onReachedDestination;
				_movingPieces.Add (piece);
			}
		}
	}

    /// <summary>
    /// Movement runs before temporal locks are aged, so the idle check inside UpdateMovement still
    /// counts locks that expire later in this call.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (Disabled)
        {
            return;
        }

        UpdateMovement(deltaTime);
        UpdateTemporalLocks(deltaTime);
    }

    void UpdateTemporalLocks(float deltaTime)
    {
        // Both loops iterate a copy so RemoveTemporalLock can change the collection; a lock
        // reaching exactly zero is removed.
        foreach (var lockObj in board.TemporalLocks.Values.ToList())
        {
            lockObj.TimeRemaining -= deltaTime;
        }

        foreach (var temporalLock in board.TemporalLocks.Values.ToList())
        {
            if (temporalLock.TimeRemaining <= 0)
            {
                board.RemoveTemporalLock(temporalLock);
            }
        }
    }

    /// <summary>
    /// Each piece accumulates UnprocessedTime and advances with its own Acceleration or the default
    /// 15.762162. A piece whose arrival time is shorter than that snaps onto its destination, keeps
    /// the leftover time and stops Moving. The index advances only while a piece stays listed,
    /// since Remove shifts the next piece into slot i.
    /// </summary>
    void UpdateMovement(float deltaTime)
    {
        bool madeMove = false;
        for (int i = 0; i < _movingPieces.Count; ) 
        {
            var piece = _movingPieces[i] as BoardPieceVO;
            piece.UnprocessedTime += deltaTime;
            if (piece.Moving) 
            {
                UnityEngine.Vector2 vectorToDestination = piece.Destination - piece.PositionVector;
                // A piece sitting exactly on its destination, such as one a shockwave just pushed,
                // has no direction to travel, so MoveVector supplies one.
                if (vectorToDestination == default(UnityEngine.Vector2))
                {
                    vectorToDestination = piece.MoveVector;
                }

                float distanceToDestination = vectorToDestination.magnitude;
                float acceleration = piece.Acceleration != null ? (float)piece.Acceleration : 15.762162f;

                // Time to reach destination, d = v0 * t + 0.5 * a * t^2 -> t = (-v0 + sqrt(v0^2 + 2 * a * d)) / a
                float timeToBounce = (-piece.Velocity + UnityEngine.Mathf.Sqrt(piece.Velocity * piece.Velocity + 2 * acceleration * distanceToDestination)) / acceleration;
                // Distance moved in unprocessed time, d = v0 * t + 0.5 * a * t^2
                float distanceMoved = piece.Velocity * piece.UnprocessedTime + 0.5f * acceleration * piece.UnprocessedTime * piece.UnprocessedTime;
                // Velocity at unprocessed time, v = v0 + a * t
                float velocity = piece.Velocity + acceleration * piece.UnprocessedTime;

                // Avoid max vertical velocity overshooting.
                // Distance moved at constant speed - time moved at maximum velocity remaining vs maximum velocity, 
                // then need to subtract the distance moved at below-maximum velocity.
                if (velocity > 31.524324f)
                {
                    // Example: v0 = 31 with the default acceleration reaches the cap after
                    // (31.524324 − 31) / 15.762162 ≈ 0.033 s. In a 0.1 s step, the remaining ≈
                    // 0.067 s is covered at the capped speed.
                    float cappedVelocityTimeMoved = (31.524324f - piece.Velocity) / acceleration;
                    distanceMoved = UnityEngine.Mathf.Abs(piece.Velocity * cappedVelocityTimeMoved + 0.5f * acceleration * cappedVelocityTimeMoved * cappedVelocityTimeMoved);
                    if (distanceMoved < distanceToDestination)
                    {
                        float remainingDistance = distanceToDestination - distanceMoved;
                        timeToBounce += remainingDistance / 31.524324f;
                        distanceMoved += 31.524324f * (piece.UnprocessedTime - cappedVelocityTimeMoved);
                    }
                }

                // Example: 0.05 s unprocessed and 0.03 s to arrive leave 0.02 s carried over, and
                // velocity grows only by acceleration × 0.03.
                if (timeToBounce < piece.UnprocessedTime)
                {
                    piece.PositionVector = piece.Destination;
                    piece.UnprocessedTime -= timeToBounce;
                    piece.Velocity += acceleration * timeToBounce;
                    piece.Moving = false;
                    piece.InvokeOnReachedDestination();
                }
                else
                {
                    piece.PositionVector += vectorToDestination.normalized * distanceMoved;
                    piece.Velocity += acceleration * piece.UnprocessedTime;
                    piece.UnprocessedTime = 0;
                }

				if (piece.Velocity > 31.524324f)
				{
					piece.Velocity = 31.524324f;
				}
				i++;
            } 
            else 
            {
                madeMove = true;
                // Matching is re-enabled before ProcessMatches runs, so even a piece that bounces
                // takes part in this frame's matches.
                piece.MatchDisabled = false;
                OnPieceLandedSound();
                if (OnPieceLanded != null)
                {
                    OnPieceLanded(piece);
                }
                // Example: landing at 20 gives −2.4 along the tile's gravity direction, toward the
                // same destination; landings at 6.304865 or less end the movement.
                if (piece.Velocity > 6.304865f)
                {
                    piece.Moving = true;
                    // Bouncing, reverse velocity and keep 12% of it.
                    if (BoardHelper.IsPositionWithinBoardBounds (piece.Position, board))
                    {
                        piece.MoveVector = BoardDirectionEnumHelper.GetDirectionVector(board.BalancingVo.GravityDirectionList [BoardHelper.GetIndexFromPosition (piece.Position)]);
                    }
                    piece.Velocity = -UnityEngine.Mathf.Abs(piece.Velocity) * 0.12f;
                    _bouncePieces.Add(piece);
					i++;
                } 
                else 
                {
                    piece.Velocity = 0;
                    piece.UnprocessedTime = 0;
                    // Remove the piece from the moving pieces list.
                    _movingPieces.Remove(piece);
                }
            }
        }

        // Optimization: Process match stuff only when at least one piece completed their move command.
		if (madeMove)
		{
			MatchSystem.ProcessMatches();
		}

        // Bouncing pieces are disabled for matching again only after ProcessMatches, keeping them
        // out of later matches while airborne.
        foreach (IBoardGravityPiece element in _bouncePieces)
        {
			if (_movingPieces.Contains (element)) 
			{
				((BoardPieceVO)element).MatchDisabled = true;
			}
        }
        _bouncePieces.Clear();

        UpdateIdleState();

    }

    /// <summary>
    /// On becoming idle, listeners get OnIdleStateChanged(true), matches are processed once more,
    /// and only then does OnBecameIdle fire. Leaving idle fires only OnIdleStateChanged(false).
    /// </summary>
    void UpdateIdleState()
    {
        if (_movingPieces.Count > 0 || board.TemporalLocks.Count > 0)
        {
            if (Idle)
            {
                Idle = false;
				if (OnIdleStateChanged != null)
				{
					OnIdleStateChanged (Idle);
				}
            }
        }
        else if (_movingPieces.Count == 0 && board.TemporalLocks.Count == 0 && !Idle)
        {
            Idle = true;
			if (OnIdleStateChanged != null)
			{
				OnIdleStateChanged (Idle);
			}

			MatchSystem.ProcessMatches ();

            if (OnBecameIdle != null)
            {
                OnBecameIdle();
            }
        }
    }

    void OnPieceLandedSound()
    {
        var deltaTime = UnityEngine.Time.time - _lastLandingSoundActivationTime;
        // Landing sound can not repeat with too short intervals to avoid audio distortion.
        if (deltaTime < 0.3f)
        {
            return;
        }

        _lastLandingSoundActivationTime = UnityEngine.Time.time;
        var soundIds = AudioClipNamingHelper.GetPieceLandingAudioIdList();

        if (soundIds.Count > 0)
        {
            var index = UnityEngine.Random.Range(0, soundIds.Count);
            var soundId = soundIds[index];
            PlaySoundEffectSignal.Dispatch(new PlaySoundVo(soundId));
        }

    }

}
