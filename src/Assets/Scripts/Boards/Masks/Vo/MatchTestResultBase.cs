/*
 * Holds the outcome of one match test. Each point group in MatchPointList sits at the same index
 * as its origin in MatchOriginPositionList.
 */
using System.Collections.Generic;

public class MatchTestResultBase
{
	public MatchTestResultBase()
	{
		MatchPointList = new List<List<Point>>();
		MatchOriginPositionList = new List<Point>();
	}

	public string MatchTestId { get; set; }
	public bool MatchFound { get; set; }
	public BalancingDefinitionsShapeVO BalancingShape { get; set; }
	public string ActivationEffectId { get; set; }

	public List<List<Point>> MatchPointList { get; set; }
	public List<Point> MatchOriginPositionList { get; set; }

	private List<MatchTestBase> _regularMatchTestList;
	private List<MatchTestBase> _quickMatchTestList;

	/// <summary>
	/// Drops every own match that shares at least one point with any match in the other result,
	/// removing from both lists together so indices stay aligned; the other result is not changed.
	/// Walking backwards keeps RemoveAt from shifting entries not yet visited. Example: own matches
	/// {(0,0),(1,0),(2,0)} and {(4,4),(5,4)} checked against {(2,0),(2,1)} lose only the first.
	/// </summary>
	public void RemoveIntersectedMatches(MatchTestResultBase matchTestResult)
	{
        for (int i = MatchPointList.Count - 1; i >= 0; --i)
        {
		    List<Point> matchPointList1 = MatchPointList[i];

		    for (int j = 0; j < matchTestResult.MatchPointList.Count; ++j)
		    {
			    List<Point> matchPointList2 = matchTestResult.MatchPointList[j];

			    if (MatchListsIntersects(matchPointList1, matchPointList2))
			    {
				    MatchPointList.RemoveAt(i);
				    MatchOriginPositionList.RemoveAt(i);
				    break;
			    }
		    }
		}
	}

	private bool MatchListsIntersects(List<Point> matchPointList1, List<Point> matchPointList2)
	{
		var found = false;
		foreach (Point point in matchPointList1)
		{
			if (MatchListContainsPoint(point.X, point.Y, matchPointList2))
			{
				found = true;
				break;
			}
		}
		return found;
	}

	private bool MatchListContainsPoint(int column, int row, List<Point> mathPointList)
	{
		var found = false;
		foreach (Point point in mathPointList)
		{
			if (point.X == column && point.Y == row)
			{
				found = true;
				break;
			}
		}
		return found;
	}
}
