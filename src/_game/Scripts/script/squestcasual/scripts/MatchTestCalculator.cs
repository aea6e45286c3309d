/*
 * Runs a set of shape match tests over a board and returns either all matches found or a single
 * swap hint. The regular test list is read from the injected BoardBalancingModel on every use,
 * while the quick list is fetched once and then reused. Both match entry points go through one
 * private pass that shares a locked-piece dictionary across all tests, so a piece claimed by an
 * earlier test is skipped by later ones. Overlapping results are then pruned, with earlier results
 * winning. Hint lookups stop at the first test, in list order, that finds one.
 */
using strange.extensions.context.api;

public class MatchTestCalculator : IMatchTestCalculator
{
    [Inject]
    public BoardBalancingModel BoardBalancingModel { get; set; }

    /// <summary>
    /// Backing field for _quickMatchTestList; it stays null until the first access fills it from
    /// the model, and later accesses reuse that same list.
    /// </summary>
    private System.Collections.Generic.List<MatchTestBase> _quickMatchTestListInstance;

    /// <summary>
    /// Not cached: every access asks the model for its current list.
    /// </summary>
    private System.Collections.Generic.List<MatchTestBase> _regularMatchTestList { get { return BoardBalancingModel.BalancingBoardMatchers; } }

    private System.Collections.Generic.List<MatchTestBase> _quickMatchTestList
    {
        get
        {
            if (_quickMatchTestListInstance == null)
            {
                _quickMatchTestListInstance = BoardBalancingModel.GetQuickMatchTestList();
            }

            return _quickMatchTestListInstance;
        }
    }

    public MatchTestCalculator()
    {
    }

    public System.Collections.Generic.List<MatchTestResultBase> TestMatches(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = TestMatchesList(boardVo, step, _regularMatchTestList, scrollRectangle);
        return matchTestResultList;
    }

    public System.Collections.Generic.List<MatchTestResultBase> TestMatchesQuick(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = TestMatchesList(boardVo, step, _quickMatchTestList, scrollRectangle);
        return matchTestResultList;
    }

    private System.Collections.Generic.List<MatchTestResultBase> TestMatchesList(BoardVO boardVo, int step, System.Collections.Generic.List<MatchTestBase> matchTestList, BoardAreaVO scrollRectangle)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = new System.Collections.Generic.List<MatchTestResultBase>();

        // Shared by every test in the loop below. A piece one test registers as matched is seen as
        // locked by the next test, so list order decides which shape claims a contested piece.
        System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceSet = new System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO>();

        boardVo.CachePiecePositions(false);

        foreach (MatchTestBase test in matchTestList)
        {
            MatchTestResultBase matchTestResult = test.TestForMatches(boardVo, step, scrollRectangle, lockedPieceSet);

            if (matchTestResult.MatchFound)
            {
                matchTestResultList.Add(matchTestResult);
            }
        }

        // Later results are trimmed against earlier ones; see RemoveIntersectedMatches.
        RemoveIntersectedMatches(matchTestResultList);

        return matchTestResultList;
    }

    /// <summary>
    /// Returns the hint of the first regular test that reports one, or null when no test finds a
    /// hint.
    /// </summary>
    public MatchHintTestResult TestHintMatches(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        boardVo.CachePiecePositions(false);
        MatchHintTestResult matchHintTestResult = null;

        foreach (MatchTestBase test in _regularMatchTestList)
        {
            MatchHintTestResult result = test.TestForHint(step, boardVo, scrollRectangle);

            if (result != null && result.MatchFound)
            {
                matchHintTestResult = result;
                break;
            }
        }

        return matchHintTestResult;
    }

    /// <summary>
    /// Same first-hit rule as TestHintMatches. Power pieces only rank placements inside one test; a
    /// later test with more power pieces is never reached once an earlier test succeeds.
    /// </summary>
    public MatchHintTestResult TestHintMatchesWithPowerPieces(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        boardVo.CachePiecePositions(false);
        MatchHintTestResult matchHintTestResult = null;

        foreach (MatchTestBase test in _regularMatchTestList)
        {
            MatchHintTestResult result = test.TestForHintWithPowerPieces(boardVo, step, scrollRectangle);

            if (result != null && result.MatchFound)
            {
                matchHintTestResult = result;
                break;
            }
        }

        return matchHintTestResult;
    }

    /// <summary>
    /// Flattens the hint requirements of every quick test into one list, keeping test order.
    /// </summary>
    public System.Collections.Generic.List<MatchHintRequirementVO> GetQuickMatchHintRequirementList()
    {
        System.Collections.Generic.List<MatchHintRequirementVO> result = new System.Collections.Generic.List<MatchHintRequirementVO>();

        foreach (MatchTestBase test in _quickMatchTestList)
        {
            result.AddRange(test.MatchHintRequirementList);
        }

        return result;
    }

    /// <summary>
    /// Each result i asks every later result j to drop the matches it shares with result i. Result
    /// j is removed entirely once its MatchPointList is empty, so earlier results always keep their
    /// matches.
    /// </summary>
    private void RemoveIntersectedMatches(System.Collections.Generic.List<MatchTestResultBase> matchTestResultList)
    {
        MatchTestResultBase matchTestResult1;
        MatchTestResultBase matchTestResult2;

        for (int i = 0; i < matchTestResultList.Count; i++)
        {
            matchTestResult1 = matchTestResultList[i];

            // Walks j from the end down to i+1 so that RemoveAt(j) only shifts entries already
            // visited. The outer loop rereads Count on each pass, so removed entries are never
            // visited as i.
            for (int j = matchTestResultList.Count - 1; j > i; j--)
            {
                matchTestResult2 = matchTestResultList[j];

                matchTestResult2.RemoveIntersectedMatches(matchTestResult1);

                if (matchTestResult2.MatchPointList.Count == 0)
                {
                    matchTestResultList.RemoveAt(j);
                }
            }
        }
    }
}
