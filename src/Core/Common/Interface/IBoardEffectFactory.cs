/*
 * Creates board effects by name. The overloads differ only in which of position, first piece and
 * second piece they set, and each takes an optional delay that defaults to 0.
 */
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardEffectFactory
	{
		IBoardEffect ProduceBoardEffect(string effectName, float delay = 0f);

		IBoardEffect ProduceBoardEffect(string effectName, Point position, float delay = 0f);

		IBoardEffect ProduceBoardEffect(string effectName, BoardPieceVO piece, float delay = 0f);

		IBoardEffect ProduceBoardEffect(string effectName, Point position, BoardPieceVO piece, BoardPieceVO secondPiece = null, float delay = 0f);
	}
}
