/// <summary>
/// Builds a piece value object at a board position from its balancing data, starting in the
/// balancing start state.
/// </summary>
public class BoardPieceFactory : IBoardPieceFactory
{

    #region Properties

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    #endregion

    #region Public methods

    public BoardPieceVO ProducePiece(Point position, BalancingPieceVO balancingPiece)
    {
        // PositionVector adds BoardDisplayOffset (0.5, 0.5) to the cell, so cell (2, 3) gets (2.5,
        // 3.5); the vertical display offset is set to the board height.
        return new BoardPieceVO
        {
            BalancingPieceVo = balancingPiece,
            CurrentState = balancingPiece.StartState,
            Position = position,
            PositionDisplayVerticalOffset = BoardDataModel.BoardVo.Height,
            PositionVector = new UnityEngine.Vector2(position.X + BoardConstants.BoardDisplayOffset.x, position.Y + BoardConstants.BoardDisplayOffset.y)
        };
    }

    #endregion

}
