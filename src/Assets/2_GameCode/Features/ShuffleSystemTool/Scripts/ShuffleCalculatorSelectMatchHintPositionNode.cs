/*
 * Searches, one step per Update call, for a piece position where every required local match point
 * and one candidate neighbour offset are all occupied in the match group collection, then hands
 * that position to a color selection node. Init stores the inputs and shuffles the order in which
 * positions are tried. Update then loops over neighbour offsets on the outside and over shuffled
 * positions on the inside. While the color node is running, Update advances only that node.
 * CalculationComplete and ResultAchieved report the outcome, and Reset clears the state before the
 * node is used again.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShuffleCalculatorSelectMatchHintPositionNode
{
    #region privates

    /// <summary>
    /// Number of random pair swaps used to shuffle the position index list; a swap of an index with
    /// itself leaves the list unchanged.
    /// </summary>
    private const int PiecePositionIndexListMixTimes = 100;

    private int _step;

    private PieceMatchGroupCollectionVO _pieceMatchGroupCollection;
    private BoardVO _board;
    private IMatchTestCalculator _matchTestCalculator;
    private MatchHintRequirementVO _matchHintRequirement;
    /// <summary>
    /// Index into AvailableNeighbourLocalPositionsToShapeMatch; it is -1 before the first neighbour
    /// and only moves forward when _neighbourIndexChangeRequired is set.
    /// </summary>
    private int _neighbourToShapeMatchListIndex;
    private bool _neighbourIndexChangeRequired;

    /// <summary>
    /// Shuffled indexes into PieceInitialPositionList, so positions are tried in a random order on
    /// each Init.
    /// </summary>
    private List<int> _piecePositionIndexList;
    /// <summary>
    /// Cursor into _piecePositionIndexList; it is -1 before the first position and is reset
    /// whenever the neighbour offset changes.
    /// </summary>
    private int _currentPiecePositionIndexListIndex;

    private ShuffleCalculatorSelectMatchHintColorNode _selectColorNode;

    #endregion

    #region constructor

    public ShuffleCalculatorSelectMatchHintPositionNode()
    {
        _selectColorNode = new ShuffleCalculatorSelectMatchHintColorNode();
    }

    #endregion

    #region properties

    public bool Initialized { get; set; }
    public bool CalculationComplete { get; set; }
    public bool ResultAchieved { get; set; }

    #endregion

    #region public voids

    public void Init(int step, PieceMatchGroupCollectionVO pieceMatchGroupCollection, BoardVO board, IMatchTestCalculator matchTestCalculator, MatchHintRequirementVO matchHintRequirement)
    {
        _step = step;

        _pieceMatchGroupCollection = pieceMatchGroupCollection;
        _board = board;
        _matchTestCalculator = matchTestCalculator;
        _matchHintRequirement = matchHintRequirement;

        _piecePositionIndexList = GetPiecePositionIndexList(pieceMatchGroupCollection.PieceInitialPositionList);
        // These -1 values plus the change flag make the first Update select neighbour 0 and then
        // position 0.
        _currentPiecePositionIndexListIndex = -1;
        _neighbourToShapeMatchListIndex = -1;
        _neighbourIndexChangeRequired = true;

        Initialized = true;
        // Ends at once, with no result, when the requirement needs more pieces than the longest
        // group holds; for example 3 local match points plus the base piece need 4, so a max
        // length of 3 completes immediately.
        CalculationComplete = _matchHintRequirement.LocalMatchPointList.Count + 1 > _pieceMatchGroupCollection.GetMatchGroupMaxLength();
        ResultAchieved = false;
        _selectColorNode.Reset();
    }

    public void Reset()
    {
        Initialized = false;
        CalculationComplete = false;
        ResultAchieved = false;
        _selectColorNode.Reset();
        _currentPiecePositionIndexListIndex = -1;
        _neighbourToShapeMatchListIndex = -1;
        _neighbourIndexChangeRequired = true;
    }

    public void Update()
    {
        // While the color node is initialized and unfinished, each Update drives only that node;
        // the position search is paused.
        if (_selectColorNode.Initialized && !_selectColorNode.CalculationComplete)
        {
            _selectColorNode.Update();

            if (_selectColorNode.CalculationComplete)
            {
                if (_selectColorNode.ResultAchieved)
                {
                    CalculationComplete = true;
                    ResultAchieved = true;
                }
                else
                {
                    // On a failed color search, the node is reset so the next Update falls back to
                    // the position search, and the search moves on to the next neighbour offset,
                    // skipping the remaining positions for this one.
                    _selectColorNode.Reset();

                    _neighbourIndexChangeRequired = true;
                }
            }
        }
        else
        {
            if (_neighbourIndexChangeRequired)
            {
                _neighbourToShapeMatchListIndex++;
                _neighbourIndexChangeRequired = false;
                _currentPiecePositionIndexListIndex = -1;
                // All neighbour offsets are used up, so the whole search ends with no result.
                if (_neighbourToShapeMatchListIndex >= _matchHintRequirement.AvailableNeighbourLocalPositionsToShapeMatch.Count)
                {
                    CalculationComplete = true;
                    ResultAchieved = false;
                    return;
                }
            }

            // Exactly one position is tested per Update call.
            _currentPiecePositionIndexListIndex++;

            if (_currentPiecePositionIndexListIndex < _piecePositionIndexList.Count)
            {
                int piecePositionIndex = _piecePositionIndexList[_currentPiecePositionIndexListIndex];
                Point piecePosition = _pieceMatchGroupCollection.PieceInitialPositionList[piecePositionIndex];

                bool matchGroupSatisfied = true;
                // Each local offset is added to the base position and must land on a piece; for
                // example base (2,3) with offset (1,0) checks (3,3).
                foreach (Point matchExpectingLocalPosition in _matchHintRequirement.LocalMatchPointList)
                {
                    int globalMatchX = piecePosition.X + matchExpectingLocalPosition.X;
                    int globalMatchY = piecePosition.Y + matchExpectingLocalPosition.Y;
                    BoardPieceVO pairPiece = _pieceMatchGroupCollection.GetPieceByInitialPosition(globalMatchX, globalMatchY);
                    if (pairPiece == null)
                    {
                        matchGroupSatisfied = false;
                        break;
                    }
                }

                if (matchGroupSatisfied)
                {
                    // The current neighbour offset must also hit a piece, relative to the same
                    // base position.
                    Point availableNeighbourPosition = _matchHintRequirement.AvailableNeighbourLocalPositionsToShapeMatch[_neighbourToShapeMatchListIndex];
                    BoardPieceVO neighbourPiece = _pieceMatchGroupCollection.GetPieceByInitialPosition(availableNeighbourPosition.X +
                        piecePosition.X, availableNeighbourPosition.Y + piecePosition.Y);
                    matchGroupSatisfied = neighbourPiece != null;
                }

                if (matchGroupSatisfied)
                {
                    // From the next Update on, the color branch above runs for this position and
                    // neighbour index.
                    _selectColorNode.Init(_step, _pieceMatchGroupCollection, _board, _matchTestCalculator, _matchHintRequirement, piecePosition, _neighbourToShapeMatchListIndex);
                }
            }
            else
            {
                // Every position failed for this neighbour offset, so the next Update advances to
                // the next offset.
                _neighbourIndexChangeRequired = true;
            }
        }
    }

    #endregion

    #region privates

    /// <summary>
    /// Builds the indexes 0 to n-1, then swaps random pairs; the int overload of Random.Range
    /// excludes its max, so both indexes stay within the list.
    /// </summary>
    private List<int> GetPiecePositionIndexList(List<Point> piecePositionList)
    {
        List<int> list = new List<int>();
        for (int i = 0; i < piecePositionList.Count; i++)
            list.Add(i);

        for (int i = 0; i < PiecePositionIndexListMixTimes; i++)
        {
            int index1 = Random.Range(0, list.Count);
            int index2 = Random.Range(0, list.Count);

            int value = list[index1];
            list[index1] = list[index2];
            list[index2] = value;
        }

        return list;
    }

    #endregion
}
