/*
 * Match detection over a board at a given step, optionally limited to a scroll rectangle. It
 * offers full and quick result lists, hint searches with or without power pieces, and the quick
 * hint requirement list.
 */
using System.Collections.Generic;

using UnityEngine;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IMatchTestCalculator
	{
		List<MatchTestResultBase> TestMatches(BoardVO board, int step, BoardAreaVO scrollRectangle = null);

		List<MatchTestResultBase> TestMatchesQuick(BoardVO board, int step, BoardAreaVO scrollRectangle = null);

		MatchHintTestResult TestHintMatches(BoardVO board, int step, BoardAreaVO scrollRectangle = null);

		MatchHintTestResult TestHintMatchesWithPowerPieces(BoardVO board, int step, BoardAreaVO scrollRectangle = null);

		List<MatchHintRequirementVO> GetQuickMatchHintRequirementList();
	}
}
