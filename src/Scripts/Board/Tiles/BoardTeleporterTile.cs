/*
 * Board tile that carries falling pieces through teleporters: GetPiece works backwards from a tile
 * to the piece that would fill it, jumping from a teleport exit to its entry and stepping against
 * gravity from an entry, with BoardMover continuing the search. Entry tiles cannot hold a piece,
 * while every tile can be passed through.
 */
using System.Collections.Generic;
using strange.extensions.injector.api;

public class BoardTeleporterTile : IBoardTile
{

    public BoardTeleporterTile()
    {
    }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IBoardMover BoardMover { get; set; }

    private BoardVO board { get { return BoardDataModel.BoardVo; } }

    private BalancingTeleportGroupVO teleportGroup { get { return board.BalancingVo.TeleportGroupVo; } }

    public BoardPieceVO GetPiece(Point position, List<Point> path = null)
    {
        BoardPieceVO result = null;
        BalancingTeleportVO teleport = teleportGroup.GetTeleportByExitPosition(position);
        if (path != null)
        {
            // Each visited position is inserted at the front, so positions reached later in the
            // backward search come first in the path.
            path.Insert(0, position);
        }

        if (teleport != null)
        {
            // An exit tile keeps its own piece if it has one; otherwise the search continues from
            // the matching entry.
            result = board.GetPieceAtTile(position) ?? BoardMover.GetPiece(teleport.EnterPosition, path);
        }
        else
        {
            teleport = teleportGroup.GetTeleportByEnterPosition(position);
            if (teleport != null)
            {
                // Gravity directions are stored row by row, so with 9 columns (2,3) reads entry
                // 29; subtracting its vector gives the tile that feeds this entry.
                int index = position.Y * board.Columns + position.X;
                Point gravityVector = BoardDirectionEnumHelper.GetDirectionVector(board.BalancingVo.GravityDirectionList[index]);
                Point correctedOrigin = position - gravityVector;
                result = BoardMover.GetPiece(correctedOrigin, path);
            }
        }
        return result;
    }

    public bool CanHoldPiece(Point position)
    {
        BalancingTeleportVO teleport = teleportGroup.GetTeleportByEnterPosition(position);
        return teleport == null;
    }

    public bool CanTransitPiece(Point position)
    {
        return true;
    }

}
