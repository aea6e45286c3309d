/*
 * Registers combo definitions, then tests a switched piece and its related piece for combos and
 * scans a board for combo hints.
 */
using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IComboTestCalculator
	{
		bool Initialized { get; set; }

		void RegisterCombo(BalancingDefinitionsComboVO balancingComboVO);

		ComboTestResult TestCombos(BoardPieceVO switchedPiece, BoardPieceVO relatedPiece);

		ComboHintTestResult TestComboHint(BoardVO board);
	}
}
