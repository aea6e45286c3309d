/*
 * Board operations on pieces. It destroys pieces by piece or position, creates pieces from
 * balancing data (added to the board by default), removes locks and tiles, and activates pieces.
 */
using UnityEngine;

public interface IPieceOperations {
    void DestroyPiece(BoardPieceVO piece);
    void DestroyPiece(Point position);

    void DestroyAll(Point position);

    CreatePieceVO CreatePiece(Point position, BalancingPieceVO balancingPiece, bool addToBoard = true);

    void DestroyLock(Point position);

    void DestroyTile(Point position, TileTypeEnum tileType);

    void ActivatePiece(BoardPieceVO piece);
    void ActivateChargingPiece(BoardPieceVO piece);
}
