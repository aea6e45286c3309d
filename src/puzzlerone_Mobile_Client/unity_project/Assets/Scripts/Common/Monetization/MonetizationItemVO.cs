/// <summary>
/// An item hard currency buys (hcOption of the monetization definitions)
/// </summary>
public class MonetizationItemVO
{
	public int Id { get; set; }

	public string Name { get; set; }

	public string Type { get; set; }
}
