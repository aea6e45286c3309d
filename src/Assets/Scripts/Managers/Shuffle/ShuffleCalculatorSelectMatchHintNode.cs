/*
 * Walks through the quick match hint requirements supplied by the match test calculator, running a
 * ShuffleCalculatorSelectMatchHintPositionNode for each one in list order. The first requirement
 * whose position node succeeds makes this node succeed. When all requirements have been tried
 * without success, it completes with ResultAchieved false. ShuffleCalculator reads
 * CalculationComplete to stop its loop and ResultAchieved to choose the result.
 */
using System.Collections.Generic;
using System.Linq;

public class ShuffleCalculatorSelectMatchHintNode
{
    public bool Initialized { get; set; }
    public bool CalculationComplete { get; set; }
    public bool ResultAchieved { get; set; }

    private int _step;
    private PieceMatchGroupCollectionVO _pieceMatchGroupCollection;
    private BoardVO _board;
    private IMatchTestCalculator _matchTestCalculator;

    private List<MatchHintRequirementVO> _matchHintRequirementList;
    private int _selectedMatchHintRequirementIndex;
    private ShuffleCalculatorSelectMatchHintPositionNode _selectedMatchHintPositionNode;

    public ShuffleCalculatorSelectMatchHintNode()
    {
        _selectedMatchHintPositionNode = new ShuffleCalculatorSelectMatchHintPositionNode();
    }

    public void Init(int step, PieceMatchGroupCollectionVO pieceMatchGroupCollection, BoardVO board, IMatchTestCalculator matchTestCalculator)
    {
        _step = step;
        _pieceMatchGroupCollection = pieceMatchGroupCollection;
        _board = board;
        _matchTestCalculator = matchTestCalculator;
        _matchHintRequirementList = matchTestCalculator.GetQuickMatchHintRequirementList();
        // -1 so that the first Update moves to requirement 0.
        _selectedMatchHintRequirementIndex = -1;
        _selectedMatchHintPositionNode.Reset();

        Initialized = true;
        CalculationComplete = false;
        ResultAchieved = false;
    }

    public void Reset()
    {
        Initialized = false;
        CalculationComplete = false;
        ResultAchieved = false;

        _selectedMatchHintPositionNode.Reset();
        _selectedMatchHintRequirementIndex = -1;
    }

    public void Update()
    {
        // A position node that has not started, or has finished without a result, makes way for
        // the next requirement.
        if (_selectedMatchHintPositionNode.CalculationComplete || !_selectedMatchHintPositionNode.Initialized)
        {
            if (_selectedMatchHintPositionNode.CalculationComplete && _selectedMatchHintPositionNode.ResultAchieved)
            {
                ResultAchieved = true;
                CalculationComplete = true;
            }
            else
            {
                ++_selectedMatchHintRequirementIndex;

                // An empty requirement list ends the search at once with no result.
                if (_selectedMatchHintRequirementIndex >= 0 && _selectedMatchHintRequirementIndex < _matchHintRequirementList.Count)
                {
                    var matchHintRequirement = _matchHintRequirementList[_selectedMatchHintRequirementIndex];
                    _selectedMatchHintPositionNode.Init(_step, _pieceMatchGroupCollection, _board, _matchTestCalculator, matchHintRequirement);
                }
                else
                {
                    CalculationComplete = true;
                    ResultAchieved = false;
                }
            }
        }
        else
        {
            // Otherwise the current position node gets one step per Update.
            _selectedMatchHintPositionNode.Update();
        }
    }
}
