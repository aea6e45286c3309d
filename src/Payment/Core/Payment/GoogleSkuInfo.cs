/*
 * Plain holder for one product's store details, all kept as text, including the price.
 */
namespace Core.Payment
{
	public class GoogleSkuInfo
	{
		public string ProductId { get; set; }
		public string Type { get; set; }
		public string Price { get; set; }
		public string Title { get; set; }
		public string Description { get; set; }
		public string Currency { get; set; }
	}
}
