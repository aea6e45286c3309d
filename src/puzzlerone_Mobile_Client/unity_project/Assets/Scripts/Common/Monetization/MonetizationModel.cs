using System.Collections.Generic;

/// <summary>
/// The bundles and items of the monetization definitions
/// </summary>
public class MonetizationModel
{
	private List<MonetizationBundleVO> _bundles = new List<MonetizationBundleVO>();

	private List<MonetizationItemVO> _items = new List<MonetizationItemVO>();

	public void SetBundles(List<MonetizationBundleVO> bundles)
	{
		_bundles = bundles;
	}

	public void SetItems(List<MonetizationItemVO> items)
	{
		_items = items;
	}
}
