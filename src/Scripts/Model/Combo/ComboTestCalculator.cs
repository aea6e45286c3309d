/*
 * Holds the registered combo definitions, each wrapped in a ComboTestHelper. It finds which
 * definition a swapped pair triggers, and for hints, whether any swappable adjacent pair on the
 * board would trigger one. Both searches try definitions in registration order and stop at the
 * first match, so that order sets priority.
 */
using System.Collections.Generic;

public class ComboTestCalculator : IComboTestCalculator
{
	/// <summary>
	/// One step either way along each axis; diagonal neighbours are never tested.
	/// </summary>
	private static readonly List<Point> NeighbourOffsetList = new List<Point>
	{
		new Point(-1, 0),
		new Point(1, 0),
		new Point(0, -1),
		new Point(0, 1)
	};

	private List<ComboTestHelper> _comboTestHelperList;

	public bool Initialized { get; set; }

	public ComboTestCalculator()
	{
		_comboTestHelperList = new List<ComboTestHelper>();
	}

	public void RegisterCombo(BalancingDefinitionsComboVO balancingComboVO)
	{
		ComboTestHelper comboTestHelper = new ComboTestHelper();
		comboTestHelper.BalancingComboVo = balancingComboVO;
		comboTestHelper.Init();
		_comboTestHelperList.Add(comboTestHelper);
	}

	/// <summary>
	/// If nothing matches, the fresh result comes back with ComboFound false and its other fields
	/// at their defaults.
	/// </summary>
	public ComboTestResult TestCombos(BoardPieceVO switchedPiece, BoardPieceVO relatedPiece)
	{
		ComboTestResult comboTestResult = new ComboTestResult();
		for (int i = 0; i < _comboTestHelperList.Count; i++)
		{
			ComboTestHelper comboTestHelper = _comboTestHelperList[i];
			comboTestHelper.TestCombo(switchedPiece, relatedPiece, comboTestResult);
			if (comboTestResult.ComboFound)
			{
				break;
			}
		}
		return comboTestResult;
	}

	/// <summary>
	/// Definitions form the outer loop, so the hint shows a pair for the earliest-registered
	/// definition that has one, not the first pair on the board. CachePiecePositions must run first
	/// because neighbours are found through the cached positions.
	/// </summary>
	public ComboHintTestResult TestComboHint(BoardVO board)
	{
		board.CachePiecePositions();
		ComboHintTestResult comboHintTestResult = new ComboHintTestResult();
		ComboTestResult comboTestResult = new ComboTestResult();
		BoardAreaVO scrollRectangle = board.ScrollRectangle;
		foreach (ComboTestHelper comboTestHelper in _comboTestHelperList)
		{
			// Visited pieces are skipped as neighbours so each pair is tested once, since
			// TestCombo already checks both orders. For a piece at (3,5), the neighbours checked
			// are (2,5), (4,5), (3,4) and (3,6).
			Dictionary<BoardPieceVO, BoardPieceVO> dictionary = new Dictionary<BoardPieceVO, BoardPieceVO>();
			foreach (BoardPieceVO piece in board.PieceList)
			{
				dictionary[piece] = piece;
				if (!scrollRectangle.Contains(piece.Column, piece.Row))
				{
					continue;
				}
				BoardTileVO tileAt = board.GetTileAt(piece.Column, piece.Row);
				if (tileAt == null || !BoardHelper.IsTileSwitchable(tileAt))
				{
					continue;
				}
				foreach (Point neighbourOffset in NeighbourOffsetList)
				{
					BoardPieceVO pieceByCachedPosition = board.GetPieceByCachedPosition(piece.Column + neighbourOffset.X, piece.Row + neighbourOffset.Y);
					if (pieceByCachedPosition == null || dictionary.ContainsKey(pieceByCachedPosition) || !scrollRectangle.Contains(pieceByCachedPosition.Column, pieceByCachedPosition.Row))
					{
						continue;
					}
					tileAt = board.GetTileAt(pieceByCachedPosition.Column, pieceByCachedPosition.Row);
					if (tileAt == null || !BoardHelper.IsTileSwitchable(tileAt))
					{
						continue;
					}
					comboTestHelper.TestCombo(piece, pieceByCachedPosition, comboTestResult);
					if (comboTestResult.ComboFound)
					{
						comboHintTestResult.ComboFound = true;
						comboHintTestResult.PiecePosition1 = new Point(piece.Column, piece.Row);
						comboHintTestResult.PiecePosition2 = new Point(pieceByCachedPosition.Column, pieceByCachedPosition.Row);
						return comboHintTestResult;
					}
				}
			}
		}
		return comboHintTestResult;
	}
}
