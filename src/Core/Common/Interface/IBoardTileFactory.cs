/*
 * Builds all tiles for a board, or a single tile at a column and row from either a tile type or
 * balancing tile data.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardTileFactory
	{
		List<BoardTileVO> ProduceTiles(BoardVO board);

		BoardTileVO ProduceTile(int column, int row, TileTypeEnum tileType);

		BoardTileVO ProduceTile(int column, int row, BalancingTileVO balancingTileVo);
	}
}
