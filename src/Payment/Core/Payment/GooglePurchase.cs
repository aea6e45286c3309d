/*
 * Plain holder for one purchase, with every field kept as text, including the time and the state.
 */
namespace Core.Payment
{
	public class GooglePurchase
	{
		/// <summary>
		/// Filled from the signedData key by the listener.
		/// </summary>
		public string JsonData { get; set; }

		public string OrderId { get; set; }

		public string Signature { get; set; }

		public string PackageName { get; set; }

		public string ProductId { get; set; }

		public string PurchaseTime { get; set; }

		public string PurchaseState { get; set; }

		public string DeveloperPayload { get; set; }

		public string PurchaseToken { get; set; }
	}
}
