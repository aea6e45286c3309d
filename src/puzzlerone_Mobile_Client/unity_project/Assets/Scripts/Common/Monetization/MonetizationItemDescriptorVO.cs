/// <summary>
/// One entry of a bundle: which item and how many of it
/// </summary>
public class MonetizationItemDescriptorVO
{
	public MonetizationItemDescriptorVO(int id, int amount)
	{
		Id = id;
		Amount = amount;
	}

	public int Id { get; private set; }

	public int Amount { get; private set; }
}
