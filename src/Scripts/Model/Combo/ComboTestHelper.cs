/// <summary>
/// Wraps one combo definition and tests a piece pair against it in both orders. A pair matches when
/// the first piece's group equals PieceGroup1 and the second's equals PieceGroup2, and a definition
/// with either group set to None never matches. On a match it fills the shared result, preferring
/// the switched-first order when both orders match. Otherwise it leaves the result untouched. Init
/// does nothing.
/// </summary>
internal class ComboTestHelper
{
	public BalancingDefinitionsComboVO BalancingComboVo;

	public void Init()
	{
	}

	public void TestCombo(BoardPieceVO switchedPiece, BoardPieceVO relatedPiece, ComboTestResult comboTestResult)
	{
		bool switchedFirstMatches = FindCombo(switchedPiece, relatedPiece, BalancingComboVo);
		bool relatedFirstMatches = FindCombo(relatedPiece, switchedPiece, BalancingComboVo);
		if (switchedFirstMatches || relatedFirstMatches)
		{
			comboTestResult.ComboFound = true;
			comboTestResult.BalancingComboVO = BalancingComboVo;
			if (switchedFirstMatches)
			{
				comboTestResult.Piece1 = switchedPiece;
				comboTestResult.Piece2 = relatedPiece;
				comboTestResult.SwitchedPieceIsPiece1 = true;
			}
			else
			{
				comboTestResult.Piece1 = relatedPiece;
				comboTestResult.Piece2 = switchedPiece;
				comboTestResult.SwitchedPieceIsPiece1 = false;
			}
		}
	}

	private static bool FindCombo(BoardPieceVO piece1, BoardPieceVO piece2, BalancingDefinitionsComboVO balancingComboVO)
	{
		bool result = false;
		if (balancingComboVO.PieceGroup1 != PieceGroupEnum.None && balancingComboVO.PieceGroup2 != PieceGroupEnum.None)
		{
			result = piece1.BalancingPieceVo.Group == balancingComboVO.PieceGroup1 && piece2.BalancingPieceVo.Group == balancingComboVO.PieceGroup2;
		}
		return result;
	}
}
