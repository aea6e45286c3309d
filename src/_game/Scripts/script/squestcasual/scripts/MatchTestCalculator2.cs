/*
 * Serves the same match-test entry points as MatchTestCalculator, but full match detection starts
 * from head pieces. First, every quick test scans the rectangle for pieces that anchor a complete
 * same-colour copy of its shape; then each regular test examines only those candidates. The
 * candidate set and a locked-piece dictionary are shared by the tests in one pass, so pieces
 * consumed by one test are withdrawn before the next test runs. Quick matching instead runs the
 * full-grid scan over the quick list, and the hint methods return the first hit among the regular
 * tests.
 */
using strange.extensions.context.api;
using UnityEngine;

public class MatchTestCalculator2 : IMatchTestCalculator
{
    [Inject]
    public BoardBalancingModel BoardBalancingModel { get; set; }

    private System.Collections.Generic.List<MatchTestBase> _quickMatchTestListInstance;

    /// <summary>
    /// Read from the model on every access. The quick list below is fetched once and then reused.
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

    public System.Collections.Generic.List<MatchTestResultBase> TestMatches(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = TestMatchesList(boardVo, step, _regularMatchTestList, scrollRectangle);
        return matchTestResultList;
    }

    public System.Collections.Generic.List<MatchTestResultBase> TestMatchesQuick(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = TestMatchesListOld(boardVo, step, _quickMatchTestList, scrollRectangle);
        return matchTestResultList;
    }

    /// <summary>
    /// Accumulates heads from every quick test into one set. GetHeadPieces adds to the set it is
    /// given and returns it, so reassigning heads keeps a single growing set. An empty set is
    /// returned when the quick list is null.
    /// </summary>
    private System.Collections.Generic.HashSet<BoardPieceVO> GetMatchableHeads(BoardVO boardVo, int step, BoardAreaVO scrollRectangle = null)
    {
        System.Collections.Generic.HashSet<BoardPieceVO> heads = new System.Collections.Generic.HashSet<BoardPieceVO>();

        if(_quickMatchTestList != null)
        {
            for (int i = 0; i < _quickMatchTestList.Count; i++)
            {
                var test = _quickMatchTestList[i];

                heads = test.GetHeadPieces(boardVo, step, scrollRectangle, heads);
            }
        }

        return heads;
    }

    private System.Collections.Generic.List<MatchTestResultBase> TestMatchesList(BoardVO boardVo, int step, System.Collections.Generic.List<MatchTestBase> matchTestList, BoardAreaVO scrollRectangle)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = new System.Collections.Generic.List<MatchTestResultBase>();

        System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceSet = new System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO>();

        boardVo.CachePiecePositions(true);

        // Resolved here because TestForHeadMatches calls scrollRectangle.Contains with no null
        // fallback of its own. Resolving it first also makes the head scan use the same rectangle.
        scrollRectangle = (scrollRectangle != null) ? (scrollRectangle) : (boardVo.ScrollRectangle);
        // Computed from the quick tests but consumed by the tests in matchTestList.
        // TestForHeadMatches also removes locked pieces from this set after each test.
        System.Collections.Generic.HashSet<BoardPieceVO> matchableHeads = GetMatchableHeads(boardVo, step, scrollRectangle);

        if(matchTestList != null)
        {
            for (int i = 0; i < matchTestList.Count; i++)
            {
                MatchTestBase test = matchTestList[i];

                // No intersection pass follows. Overlap is kept out because each test skips pieces
                // already in lockedPieceSet.
                MatchTestResultBase matchTestResult = test.TestForHeadMatches(boardVo, step, scrollRectangle, lockedPieceSet, matchableHeads);

                if (matchTestResult != null && matchTestResult.MatchFound)
                {
                    matchTestResultList.Add(matchTestResult);
                }
            }
        }
        
        return matchTestResultList;
    }

    private System.Collections.Generic.List<MatchTestResultBase> TestMatchesListOld(BoardVO boardVo, int step, System.Collections.Generic.List<MatchTestBase> matchTestList, BoardAreaVO scrollRectangle)
    {
        System.Collections.Generic.List<MatchTestResultBase> matchTestResultList = new System.Collections.Generic.List<MatchTestResultBase>();

        System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO> lockedPieceSet = new System.Collections.Generic.Dictionary<BoardPieceVO, BoardPieceVO>();

        // Passes true only when no rectangle was supplied. TestForMatches itself falls back to the
        // board's rectangle when scrollRectangle is null.
        boardVo.CachePiecePositions((scrollRectangle == null));

        // Uses the same shared locking as the head-based pass, so tests earlier in the list claim
        // contested pieces.
        for (int i = 0; i < matchTestList.Count; i++)
        {
            MatchTestBase test = matchTestList[i];

            MatchTestResultBase matchTestResult = test.TestForMatches(boardVo, step, scrollRectangle, lockedPieceSet);

            if (matchTestResult.MatchFound)
            {
                matchTestResultList.Add(matchTestResult);
            }
        }

        return matchTestResultList;
    }

    /// <summary>
    /// Returns null when no regular test reports a hint; otherwise returns the first hit in list
    /// order.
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
    /// Stops at the first test that finds a hint. Within that test, the power-piece count chooses
    /// the placement.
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
    /// Flattens the hint requirements of all quick tests, keeping list order.
    /// </summary>
    public System.Collections.Generic.List<MatchHintRequirementVO> GetQuickMatchHintRequirementList()
    {
        System.Collections.Generic.List<MatchHintRequirementVO> result = new System.Collections.Generic.List<MatchHintRequirementVO>();

        for (int i = 0; i < _quickMatchTestList.Count; i++)
        {
            var test = _quickMatchTestList[i];

            result.AddRange(test.MatchHintRequirementList);
        }

        return result;
    }
}
