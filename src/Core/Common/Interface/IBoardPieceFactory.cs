/*
 * Produces a board piece at a position from balancing piece data.
 */
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardPieceFactory
	{
		BoardPieceVO ProducePiece(Point position, BalancingPieceVO balancingPiece);
	}
}
