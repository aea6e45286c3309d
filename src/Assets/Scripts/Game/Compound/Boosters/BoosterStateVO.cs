/// <summary>
/// A booster's state for the board's booster buttons. A null member leaves that part of the button as it is.
/// </summary>
public class BoosterStateVO
{
	public BoosterKindEnum Kind;

	public bool? IsOn;

	public int? Count;

	public bool? Enabled;

	public BoosterStateVO(BoosterKindEnum kind, bool? isOn, int? count = null, bool? enabled = null)
	{
		Kind = kind;
		IsOn = isOn;
		Count = count;
		Enabled = enabled;
	}
}
