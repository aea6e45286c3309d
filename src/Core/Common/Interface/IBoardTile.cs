/*
 * Tile queries for holding, transiting and fetching pieces; GetPiece takes an optional path list
 * that defaults to null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardTile
	{
		BoardPieceVO GetPiece(Point position, List<Point> path = null);

		bool CanHoldPiece(Point position);

		bool CanTransitPiece(Point position);
	}
}
