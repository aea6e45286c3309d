/// <summary>
/// Grid positions of the first adjacent pair that forms a combo.
/// </summary>
public class ComboHintTestResult
{
	public bool ComboFound { get; set; }

	public Point PiecePosition1 { get; set; }

	public Point PiecePosition2 { get; set; }
}
