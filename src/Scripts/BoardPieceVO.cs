using com.elroria.ggLog;
using UnityEngine;

/// <summary>
/// Represents an authorable board piece. Most relevant for the game logic and state. It also contains an instance of the balancing piece VO,
/// which is used for visual representation of the current piece. Changes to balancing pieces are derived from here.
/// </summary>
public class BoardPieceVO : IBoardGravityPiece
{
	private BalancingPieceVO _balancingPieceVo;
	private Point _position; // Backing Field
	static int _counter = 1;
	private uint _currentState;
	private PieceAnimationClip _animation;
    public bool Animate;

    public float PositionDisplayVerticalOffset = 0;


	public BoardPieceVO()
	{
		// The counter is incremented before use, so the first piece is named piece_2.
		this.Name = "piece_" + ( _counter = _counter + 1 );
		_currentState = 0;
	}

	public event System.Action<IBoardGravityPiece> OnReachedDestination;

	#region I BoardGravityPiece implementation

		public BalancingPieceVO BalancingPieceVo 
		{ 
			// Never returns null, because a missing balancing piece is replaced by a new default
			// one.
			get{
				if (_balancingPieceVo == null)
				{
					_balancingPieceVo = new BalancingPieceVO();
					GGLog.LogWarning("The Board piece should always have a Balancing Piece", LogMessageType.BOARD);
				}
				return _balancingPieceVo;
			}
			// A null value is ignored and the previous balancing piece is kept.
			set{
				if (value != null)
				{
					_balancingPieceVo = value;
				}
				else
				{
					GGLog.LogWarning("Balancing Piece should not be removed", LogMessageType.BOARD);
				}
			}
		}

		public int Column
		{
			get { return Position.X; }
			// Assigning Position also recomputes KeyPosition.
			set { 
				Position = new Point( value, Position.Y ); 
                KeyPosition = BoardHelper.GetNumericKeyFromPosition( value, Position.Y );
			}
		}

		public int Row
		{
			get { return Position.Y; }
			set { 
				Position = new Point( Position.X, value );
                KeyPosition = BoardHelper.GetNumericKeyFromPosition( Position.X, value );
			}
		}

        public Point Position
        {
            get { return _position; }
            set {
				_position = value;
                KeyPosition = BoardHelper.GetNumericKeyFromPosition( _position );
			}
        }

        public Point PositionExact
        {
            // Gives the grid cell nearest the display-space vector. For example, x 2.6 after
            // removing the offset gives column 3.
            get { return new Point(Mathf.RoundToInt(this.PositionVector.x - BoardConstants.BoardDisplayOffset.x), Mathf.RoundToInt(this.PositionVector.y - BoardConstants.BoardDisplayOffset.y)); }
        }

        public string Name { get; set; }

		public bool MatchDisabled { get; set; }

        public BoardPieceCacheVO BoardPieceCacheVo { get; set; }

		public int KeyPosition { get; private set; }

        public uint CurrentState
        {
            get { return _currentState; }
            // Sets Animate even when the value is unchanged, unlike Animation.
            set
            {
                _currentState = value;
                Animate = true;
            }
        }


        public bool LastStateReached()
        {
            // True once CurrentState reaches States, so with States 3 a state of 3 or more counts.
            return CurrentState >= BalancingPieceVo.States;
        }
        
        public PieceAnimationClip Animation
        {
            set
            {
                if (this._animation != value)
                {
                    this._animation = value;
                    this.Animate = true;
                }
            }
            get { return this._animation; }
        }

        /// <summary>
        /// Display Position in Pixels, use the flow to calculate this value properly here
        /// </summary>
        public Vector2 PositionDisplay
        {
			// Y is mirrored around PositionDisplayVerticalOffset, so an offset of 10 and a y of 3
			// give 7.
			get { return new Vector2(PositionVector.x, PositionDisplayVerticalOffset - PositionVector.y); }
        }


		public Vector2 PositionVector { get; set; }

		/// <summary>
        /// Determines if the piece needs to be destroyed, such as when a match occurs.
        /// </summary>
        public bool Destroyed { get; set; }

        /// <summary>
        /// Moving slide piece should be disabled from the matching system.
        /// </summary>
        public bool Moving { get; set; }

		public float Velocity { get; set; }
		public float UnprocessedTime { get; set; }
		public float? Acceleration { get; set; }
		public Vector2 Destination { get; set; }
		public Vector2 MoveVector { get; set; }

        public bool HasLock { get; set; }

        #endregion

        #region gravity interface implementation

        /// <summary>
        /// Returns true if this piece cannot be moved by the gravity system.
        /// </summary>
        public bool Locked
        {
            // Writing only sets HasLock, so a piece not affected by gravity still reads as locked
            // after being set to false.
            set { HasLock = value; }
            get { return HasLock || !BalancingPieceVo.AffectedByGravity; }
        }
        public bool IsHole { get { return BalancingPieceVo.IsHole; } }

        public void InvokeOnReachedDestination()
        {
            // Does nothing when no handler is subscribed.
            if (OnReachedDestination != null) OnReachedDestination(this);
        }

        #endregion
    
}
