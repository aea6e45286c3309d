using System.Collections.Generic;

/// <summary>
/// The boosters hard currency buys and their bundles
/// </summary>
public class BoosterModel
{
	private readonly List<MonetizationBoosterVO> _boosters = new List<MonetizationBoosterVO>();

	private readonly List<MonetizationBoosterBundleVO> _bundles = new List<MonetizationBoosterBundleVO>();

	public void AddBoosters(List<MonetizationBoosterVO> boosters)
	{
		_boosters.AddRange(boosters);
	}

	public void AddBundles(List<MonetizationBoosterBundleVO> bundles)
	{
		_bundles.AddRange(bundles);
	}

	/// <summary>
	/// The bundles of one booster in the order of the definitions; empty when it has none.
	/// </summary>
	public List<MonetizationBoosterBundleVO> GetBundleByBooster(int boosterId)
	{
		return _bundles.FindAll(bundle => bundle.BoosterId == boosterId);
	}
}
