/*
 * Tries each eligible match group in turn as the colour for one match setup, running a
 * ShuffleCalculatorFillPiecesNode for each group until one succeeds. Only groups with enough
 * pieces for the setup are tried, in a randomly mixed order. Each Update either steps the running
 * fill node or, when the fill node has failed or has not started, initialises it for the next
 * group. The node succeeds with the first successful fill and fails when the groups run out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ShuffleCalculatorSelectMatchHintColorNode
{
    /// <summary>
    /// A small count, as there is one group per colour.
    /// </summary>
    private const int MatchGroupListMixTimes = 10;

    public bool Initialized { get; set; }
    public bool CalculationComplete { get; set; }
    public bool ResultAchieved { get; set; }

    private int _step;
    private BoardVO _board;
    private IMatchTestCalculator _matchTestCalculator;
    private MatchHintRequirementVO _matchHintRequirement;
    private Point _matchHeadPosition;
    private int _neighbourToShapeMatchIndex;

    private PieceMatchGroupCollectionVO _pieceMatchGroupCollection;
    private List<int> _matchGroupIdIndexList;
    /// <summary>
    /// Position in _matchGroupIdIndexList; -1 means no group has been tried yet.
    /// </summary>
    private int _matchGroupIdListIndex;

    private ShuffleCalculatorFillPiecesNode _fillPiecesNode;

    public ShuffleCalculatorSelectMatchHintColorNode()
    {
        _fillPiecesNode = new ShuffleCalculatorFillPiecesNode();
    }

    public void Init(int step, PieceMatchGroupCollectionVO pieceMatchGroupCollection, BoardVO board, IMatchTestCalculator matchTestCalculator, MatchHintRequirementVO matchHintRequirement,
        Point matchHeadPosition, int neighbourToShapeMatchIndex)
    {
        _step = step;
        _board = board;
        _matchTestCalculator = matchTestCalculator;
        _matchHintRequirement = matchHintRequirement;
        _matchHeadPosition = matchHeadPosition;
        _pieceMatchGroupCollection = pieceMatchGroupCollection;
        _neighbourToShapeMatchIndex = neighbourToShapeMatchIndex;

        _matchGroupIdIndexList = GetMatchGroupIdIndexList();
        _matchGroupIdListIndex = -1;

        Initialized = true;
        CalculationComplete = false;
        ResultAchieved = false;

        // Clearing the fill node makes the first Update start with the first group.
        _fillPiecesNode.Reset();
    }

    public void Reset()
    {
        Initialized = false;
        CalculationComplete = false;
        ResultAchieved = false;

        _fillPiecesNode.Reset();

        _matchGroupIdListIndex = -1;
    }

    public void Update()
    {
        if (_fillPiecesNode.Initialized)
        {
            // A failed fill falls through to the next group below.
            if (_fillPiecesNode.CalculationComplete)
            {
                if (_fillPiecesNode.ResultAchieved)
                {
                    CalculationComplete = true;
                    ResultAchieved = true;
                    return;
                }
            }
            else
            {
                _fillPiecesNode.Update();
                return;
            }
        }

        // From -1 this gives 0, the first group.
        _matchGroupIdListIndex = Mathf.Max(_matchGroupIdListIndex + 1, 0);
        
        if (_matchGroupIdListIndex < _matchGroupIdIndexList.Count)
        {
            // The list holds indexes into MatchGroupIdList, not group ids.
            int matchGroupCount = _matchGroupIdIndexList[_matchGroupIdListIndex];
            var matchGroupId = _pieceMatchGroupCollection.MatchGroupIdList[matchGroupCount];
            _fillPiecesNode.Init(_step ,_board, _pieceMatchGroupCollection, _matchTestCalculator, _matchHintRequirement, _matchHeadPosition, _neighbourToShapeMatchIndex, matchGroupId);
        }
        else
        {
            CalculationComplete = true;
            ResultAchieved = false;
        }
    }

    private List<int> GetMatchGroupIdIndexList()
    {
        var matchGroupIdIndexList = new List<int>();
        var piecesAmountPerMatch = _matchHintRequirement.LocalMatchPointList.Count + 1;

        for (var i = 0; i < _pieceMatchGroupCollection.MatchGroupIdList.Count; i++)
        {
            var matchGroupId = _pieceMatchGroupCollection.MatchGroupIdList[i];
            var piecesAmount = _pieceMatchGroupCollection.GetPiecesAmountInMatchGroup(matchGroupId);

            // Example: groups holding 5, 2 and 4 pieces with a three-piece setup keep indexes 0
            // and 2.
            if (piecesAmount >= piecesAmountPerMatch)
            {
                matchGroupIdIndexList.Add(i);
            }
        }

        // The Count check skips mixing when no group qualifies.
        for (int i = 0; i < MatchGroupListMixTimes && matchGroupIdIndexList.Count > 0; ++i)
        {
            int indexA = UnityEngine.Random.Range(0, matchGroupIdIndexList.Count);
            int indexB = UnityEngine.Random.Range(0, matchGroupIdIndexList.Count);

            int value = matchGroupIdIndexList[indexA];
            matchGroupIdIndexList[indexA] = matchGroupIdIndexList[indexB];
            matchGroupIdIndexList[indexB] = value;
        }

        return matchGroupIdIndexList;
    }
}
