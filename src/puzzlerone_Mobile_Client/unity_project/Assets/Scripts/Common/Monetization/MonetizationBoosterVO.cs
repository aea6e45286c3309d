/// <summary>
/// A booster item; its id is the booster's id
/// </summary>
public class MonetizationBoosterVO : MonetizationItemVO
{
	public BoosterTypeEnum BoosterType { get; set; }
}
