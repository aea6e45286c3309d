/// <summary>
/// Outcome of one combo test, filled in by ComboTestHelper.TestCombo.
/// </summary>
public class ComboTestResult
{
	public bool ComboFound;

	public BoardPieceVO Piece1;

	public BoardPieceVO Piece2;

	public bool SwitchedPieceIsPiece1;

	public BalancingDefinitionsComboVO BalancingComboVO;
}
