/*
 * Creates pieces at a fixed spawn point. It draws a BalancingPieceVO from its provider, or from
 * the board's default provider, and creates the piece through PieceOperations at Position. It then
 * places the piece at the display offset and copies motion from the previous spawn. Init sets the
 * position, direction and provider.
 */
using UnityEngine;

namespace Match3.Candy.Features.Refill.Visualizer
{
    public class BoardPieceSpawner
    {
        //dependencies
        [Inject] public BoardDataModel BoardDataModel { get; set; }
        [Inject] public IBoardPieceFactory BoardPieceFactory { get; set; }
        [Inject] public IPieceOperations PieceOperations { get; set; }
        [Inject] public IBoardGravitySystem BoardGravitySystem { get; set; }

        //properties
        BoardVO board { get { return BoardDataModel.BoardVo; } }
        public IValueProvider<BalancingPieceVO> PieceProvider;
        public Point Position;
        public Point Direction;

        /// <summary>
        /// Last piece spawned here; its velocity and leftover time seed the next one so consecutive
        /// spawns move together.
        /// </summary>
        BoardPieceVO _previouslySpawnedPiece;

        //methods
        public void Init(Point position, Point direction, IValueProvider<BalancingPieceVO> pieceProvider = null)
        {
            PieceProvider = pieceProvider ?? board.DefaultPieceProvider;
            Position = position;
            Direction = direction;
        }

        public BoardPieceVO GetPiece()
        {
            // Checked again because PieceProvider is a public field that can be cleared after
            // Init.
            BalancingPieceVO value = PieceProvider != null ?
                PieceProvider.GetValue() :
                board.DefaultPieceProvider.GetValue();

            BoardPieceVO piece = PieceOperations.CreatePiece(Position, value, false).Piece;

            if (piece != null)
            {
                // The piece's display position is the spawn tile plus BoardDisplayOffset.
                piece.PositionVector = Position + BoardConstants.BoardDisplayOffset;

                if (_previouslySpawnedPiece != null)
                {
                    piece.Velocity = _previouslySpawnedPiece.Velocity;
                    piece.UnprocessedTime = _previouslySpawnedPiece.UnprocessedTime;
                }
            }

            // Set even when creation returned null, so the next piece after a failure starts
            // without inherited motion.
            _previouslySpawnedPiece = piece;

            return piece;
        }
    }
}
