using System.Collections.Generic;

/// <summary>
/// A bundle of items sold for hard currency; CostPu for paying users, CostNpu for the others
/// </summary>
public class MonetizationBundleVO
{
	public int Id { get; set; }

	public string Name { get; set; }

	public List<MonetizationItemDescriptorVO> Items { get; set; }

	public int CostNpu { get; set; }

	public int CostPu { get; set; }
}
