/*
 * Static helpers shared by board effects. They compute per-position delay lists, list the tiles of
 * a row or column inside the board's scroll rectangle, filter pieces by group, toggle
 * match-disable on pieces and choose a target piece by distance.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectUtil
{
	/// <summary>
	/// Returns one delay per position, in the same order, equal to Manhattan distance times
	/// stepPercentDelayPerUnit plus the fixed delay. For example, origin (2,2) and position (4,1)
	/// with 0.1 per unit and 0.05 fixed give 3*0.1+0.05=0.35.
	/// </summary>
	public static List<float> GetDistanceBasedStepPercentDelayList(
		List<Point> positionList,
		int originColumn,
		int originRow,
		float stepPercentDelayPerUnit,
		float permanentStepPercentDelay = 0)
	{
		List<float> stepPercentDelayForUnit = new List<float>();
		foreach (Point pos in positionList)
		{
			float delay = (Mathf.Abs(pos.X - originColumn) + Mathf.Abs(pos.Y - originRow)) * stepPercentDelayPerUnit
				+ permanentStepPercentDelay;
			stepPercentDelayForUnit.Add(delay);
		}

		return stepPercentDelayForUnit;
	}
	
	/// <summary>
	/// Returns length copies of the same delay; a length of zero or less yields an empty list.
	/// </summary>
	public static List<float> GetStepPercentDelayListWithPermanentDelay(float stepPercentDelay, int length)
	{
		List<float> stepPercentDelays = new List<float>();
		
		for (int i = 0; i < length; i++)
		{
			stepPercentDelays.Add(stepPercentDelay);
		}

		return stepPercentDelays;
	}
	
	/// <summary>
	/// Lists the row's tiles from the rectangle's Left up to but not including Right. The result is
	/// empty when the row lies outside the scroll rectangle.
	/// </summary>
	public static List<Point> GetTilePositionsAtRow(BoardVO boardVo, int column, int row)
	{
		List<Point> tilePositions = new List<Point>();

		BoardAreaVO fullBoardScrollRectangle = boardVo.ScrollRectangle;
		if (fullBoardScrollRectangle.Contains(fullBoardScrollRectangle.Left, row))
		{
			for (int pColumn = fullBoardScrollRectangle.Left; pColumn < fullBoardScrollRectangle.Right; pColumn++)
			{
				Point pos = new Point(pColumn, row);
				tilePositions.Add(pos);
			}
		}

		return tilePositions;
	}
	
	/// <summary>
	/// Column counterpart of GetTilePositionsAtRow: it covers Top up to but not including Bottom,
	/// and is empty when the column is outside the rectangle.
	/// </summary>
	public static List<Point> GetTilePositionsAtColumn(BoardVO boardVo, int column, int row)
	{
		List<Point> tilePositions = new List<Point>();

		BoardAreaVO fullBoardScrollRectangle = boardVo.ScrollRectangle;
		if (fullBoardScrollRectangle.Contains(column, fullBoardScrollRectangle.Top))
		{
			for (int pRow = fullBoardScrollRectangle.Top; pRow < fullBoardScrollRectangle.Bottom; pRow++)
			{
				Point pos = new Point(column, pRow);
				tilePositions.Add(pos);
			}
		}

		return tilePositions;
	}

	public static void SetPiecesMatchDisableState(List<BoardPieceVO> pieceList, bool matchDisable)
	{
		foreach (BoardPieceVO piece in pieceList)
		{
			piece.MatchDisabled = matchDisable;
		}
	}

	/// <summary>
	/// Keeps the input order and returns an empty list when no piece matches.
	/// </summary>
	public static List<BoardPieceVO> ExtractRegularPiecesByGroup(List<BoardPieceVO> pieceList, PieceGroupEnum group)
	{
		List<BoardPieceVO> extractedPieces = new List<BoardPieceVO>();

		foreach (BoardPieceVO item in pieceList)
		{
			if (item.BalancingPieceVo.Group == group)
			{
				extractedPieces.Add(item);
			}
		}

		return extractedPieces;
	}

	public static BoardPieceVO GetMergeTargetPiece(List<BoardPieceVO> pieceList, Point originPosition, BoardVO boardVo)
	{
		BoardPieceVO targetPiece = null;
		targetPiece = GetClosesToOriginPiece(pieceList, originPosition);
		return targetPiece;
	}

	/// <summary>
	/// Uses Euclidean distance with a strict less-than, so the first piece wins ties. Returns null
	/// for an empty list.
	/// </summary>
	public static BoardPieceVO GetClosesToOriginPiece(List<BoardPieceVO> pieceList, Point originPosition)
	{
		BoardPieceVO targetPiece = null;
		float distance = int.MaxValue;
		for (int i = 0; i < pieceList.Count; i++)
		{
			BoardPieceVO potTarget = pieceList[i];
			int x = potTarget.Column - originPosition.X;
			int y = potTarget.Row - originPosition.Y;
			float tempDist = Mathf.Sqrt((x*x) + (y*y));
			if (tempDist < distance)
			{
				targetPiece = potTarget;
				distance = tempDist;
			}
		}
		
		return targetPiece;
	}
	
	/// <summary>
	/// Finds the centroid of all pieces and returns the piece nearest to it, the first one winning
	/// ties. For example, pieces at (0,0), (2,0) and (1,3) give centroid (1,1) and distances 1.41,
	/// 1.41 and 2, so (0,0) is returned. An empty list returns null.
	/// </summary>
	public static BoardPieceVO GetClosestToMiddlePiece(List<BoardPieceVO> pieceList)
	{
		BoardPieceVO targetPiece = null;
		
		//Getting the middle point
		float middleColumn = 0f;
		float middleRow = 0f;
		foreach (BoardPieceVO piece in pieceList)
		{
			middleColumn += piece.Column;
			middleRow += piece.Row;
		}

		// The guard avoids dividing by zero; with no pieces the second loop never runs.
		if (pieceList.Count > 0)
		{
			middleColumn /= pieceList.Count;
			middleRow /= pieceList.Count;
		}

		float minDist = 0f;
		
		foreach (BoardPieceVO piece in pieceList)
		{
			float distColumn = Mathf.Abs(piece.Column - middleColumn);
			float distRow = Mathf.Abs(piece.Row - middleRow);
			float dist = Mathf.Sqrt(distColumn * distColumn + distRow * distRow);
			
			if (targetPiece == null || dist < minDist)
			{
				minDist = dist;
				targetPiece = piece;
			}
		}

		return targetPiece;
	}
}
