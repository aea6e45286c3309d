/*
 * Listens for created matches and, for every unlocked piece in a match, destroys blocker pieces on
 * its four orthogonal neighbors. Colored blockers are destroyed only by a matched piece of the
 * same color.
 */
using System.Collections.Generic;
using UnityEngine;

public class Blockers
{
    private readonly Point[] _directions = new Point[]
	{
		Point.Right,
		Point.Top,
		Point.Left,
		Point.Bottom
	};

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public MatchesCreatedSignal MatchesCreatedSignal { get; set; }

    [Inject]
    public IPieceOperations PieceOperations { get; set; }

    [PostConstruct]
    public void Init()
    {
        MatchesCreatedSignal.AddListener(OnMatchesMade);
    }

    /// <summary>
    /// The finalizer removes the listener that Init added.
    /// </summary>
    ~Blockers()
    {
        MatchesCreatedSignal.RemoveListener(OnMatchesMade);
    }

    private void OnMatchesMade(List<MatchTestResultBase> matchTestResultList)
    {
        foreach (MatchTestResultBase matchTestResult in matchTestResultList)
        {
            foreach (List<Point> matchPoint in matchTestResult.MatchPointList)
            {
                foreach (Point item in matchPoint)
                {
                    BoardPieceVO pieceAtTile = BoardDataModel.BoardVo.GetPieceAtTile(item);
                    // Empty or locked match cells break no blockers.
                    if (pieceAtTile == null || pieceAtTile.HasLock)
                    {
                        continue;
                    }
                    Point[] directions = _directions;
                    for (int i = 0; i < directions.Length; i++)
                    {
                        Point direction = directions[i];
                        Point position = item + direction;
                        BoardPieceVO pieceAtTile2 = BoardDataModel.BoardVo.GetPieceAtTile(position);
                        // Blockers outside the colored group break on any adjacent match; a
                        // colored blocker breaks only when its color equals the matched piece's,
                        // so a red match clears a red colored blocker but not a blue one.
                        if (pieceAtTile2 != null && pieceAtTile2.BalancingPieceVo.PieceType == PieceTypeEnum.BlockerPiece && (pieceAtTile2.BalancingPieceVo.Group != PieceGroupEnum.BlockerColoredPiece || pieceAtTile.BalancingPieceVo.Color == pieceAtTile2.BalancingPieceVo.Color))
                        {
                            PieceOperations.DestroyPiece(pieceAtTile2);
                        }
                    }
                }
            }
        }
    }
}
