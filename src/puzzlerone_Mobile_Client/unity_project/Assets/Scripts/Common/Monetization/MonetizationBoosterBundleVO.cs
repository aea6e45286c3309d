/// <summary>
/// A bundle of one booster: Amount of BoosterId for Cost hard currency (DiscountedCost when discounted)
/// </summary>
public class MonetizationBoosterBundleVO
{
	public MonetizationBoosterBundleVO(int id, int boosterId, int amount, int cost, int discountedCost)
	{
		Id = id;
		BoosterId = boosterId;
		Amount = amount;
		Cost = cost;
		DiscountedCost = discountedCost;
	}

	public int Id { get; set; }

	public int BoosterId { get; set; }

	public int Amount { get; set; }

	public int Cost { get; set; }

	public int DiscountedCost { get; set; }
}
