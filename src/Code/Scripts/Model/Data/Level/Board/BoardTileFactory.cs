/*
 * Turns a board's tile type list into tile value objects, one per entry, converting each list
 * index into a column and a row.
 */
using System.Collections.Generic;

public class BoardTileFactory : IBoardTileFactory
{

    #region Properties

    [Inject]
    public BoardBalancingModel BoardBalancingModel { get; set; }

    #endregion

    #region Public methods

    public List<BoardTileVO> ProduceTiles(BoardVO board)
    {
        var tileList = new List<BoardTileVO>();

        for (int i = 0; i < board.BalancingVo.TileTypeList.Count; i++)
        {
            // BoardMetrics converts the flat index to a column and a row; since the list is walked
            // in index order, tileList[i] belongs to index i.
            var column = BoardHelper.BoardMetrics.FromIndexToColumn(i);
            var row = BoardHelper.BoardMetrics.FromIndexToRow(i);

            var tileType = board.BalancingVo.TileTypeList[i];
            var tileVo = ProduceTile(column, row, tileType);
                        
            tileList.Add(tileVo);

        }

        return tileList;
    }

    public BoardTileVO ProduceTile(int column, int row, TileTypeEnum tileType)
    {
        // Uses the first balancing tile of the given type, so that list must not be empty.
        return ProduceTile(column, row, BoardBalancingModel.GetBalancingTileListByType(tileType)[0]);
    }

    public BoardTileVO ProduceTile(int column, int row, BalancingTileVO balancingTileVo)
    {
        return new BoardTileVO
        {
            Column = column,
            Row = row,
            BalancingTileVo = balancingTileVo
        };
    }

    #endregion

}
