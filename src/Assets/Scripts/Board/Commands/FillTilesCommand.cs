/*
 * Builds the board's tiles and their scene objects. The tile factory produces the tiles, which are
 * appended to the board's tile list. Each tile then gets its checkerboard shade and links to its
 * eight neighbours. Last, every tile and the chain of tiles stacked on it are created in the scene
 * in depth order.
 */
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.impl;
using UnityEngine;

public class FillTilesCommand : Command
{
	private BoardVO _boardVo;
	
	[Inject] public BoardDataModel BoardDataModel { get; set; }
	[Inject] public IBoardTileFactory BoardTileFactory { get; set; }
	[Inject] public BoardEntityFactory BoardEntityFactory { get; set; }

	public override void Execute()
	{
        List<BoardTileVO> tileList = BoardTileFactory.ProduceTiles(BoardDataModel.BoardVo);
        for (int i = 0; i < tileList.Count; i++)
        {
            BoardTileVO boardTileVo = tileList[i];
            BoardDataModel.BoardVo.TileList.Add(boardTileVo);
        }
        // _boardVo is read by SetupNeighbourReference, so it must be set here, after the new tiles
        // are in the list and before the linking loop, or the neighbour lookups would see no
        // board.
        _boardVo = BoardDataModel.BoardVo;

        for (int i = 0; i < tileList.Count; i++)
        {
            BoardTileVO boardTile = tileList[i];
            SetupNeighbourReference(boardTile);
        }

		// Sorting a copy leaves the board's tile list order untouched while the depth comparison
		// decides creation order.
		List<BoardTileVO> sortedBoardTiles = tileList.ToList();
		sortedBoardTiles.Sort(BoardTileHelper.TileDepthCompareFunc);
		
        for (int i = 0; i < sortedBoardTiles.Count; i++)
        {
            // Each sorted tile is created first, then each tile reached through TopTile, bottom to
            // top, until TopTile is null.
            for (BoardTileVO boardTileVo = sortedBoardTiles[i]; boardTileVo != null; boardTileVo = boardTileVo.TopTile)
            {
                AddTile(boardTileVo);
            }
		}
    }

    private void AddTile(BoardTileVO boardTileVo)
    {
        GameObject newTileGameObject = BoardEntityFactory.CreateBoardTile(boardTileVo);
        // When the entity factory yields no object, a tile of type None is produced at the same
        // column and row, linked to its neighbours and created in its place.
        if (newTileGameObject == null)
        {
            BoardTileVO newBoardTileVo = BoardTileFactory.ProduceTile(boardTileVo.Column, boardTileVo.Row, TileTypeEnum.None);
            SetupNeighbourReference(newBoardTileVo);
            BoardEntityFactory.CreateBoardTile(newBoardTileVo);
        }
    }

    private void SetupNeighbourReference(BoardTileVO boardTile)
    {
        // Checkerboard shading: column 2, row 4 sums to 6, which is even, so the tile is light;
        // column 2, row 3 sums to 5, so it is dark.
        boardTile.LightTile = ((boardTile.Column + boardTile.Row) % 2 == 0);
        boardTile.NeighbourReference.TileLeft = _boardVo.GetTileAt(boardTile.Column - 1, boardTile.Row);
        boardTile.NeighbourReference.TileRight = _boardVo.GetTileAt(boardTile.Column + 1, boardTile.Row);
        // Row minus one is the top neighbour, so rows count downward on the board.
        boardTile.NeighbourReference.TileTop = _boardVo.GetTileAt(boardTile.Column, boardTile.Row - 1);
        boardTile.NeighbourReference.TileBottom = _boardVo.GetTileAt(boardTile.Column, boardTile.Row + 1);
        boardTile.NeighbourReference.TileTopLeft = _boardVo.GetTileAt(boardTile.Column - 1, boardTile.Row - 1);
        boardTile.NeighbourReference.TileTopRight = _boardVo.GetTileAt(boardTile.Column + 1, boardTile.Row - 1);
        boardTile.NeighbourReference.TileBottomLeft = _boardVo.GetTileAt(boardTile.Column - 1, boardTile.Row + 1);
        boardTile.NeighbourReference.TileBottomRight = _boardVo.GetTileAt(boardTile.Column + 1, boardTile.Row + 1);
        boardTile.NeighbourReference.Init();
    }
}
