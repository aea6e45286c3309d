namespace Core.Payment
{
	/// <summary>
	/// Why a purchase failed: the store's or the backend's error code and its description
	/// </summary>
	public class PaymentErrorVO
	{
		public PaymentErrorVO(int errorCode, string description)
		{
			this.ErrorCode = errorCode;
			this.Description = description;
		}

		public int ErrorCode { get; private set; }

		public string Description { get; private set; }
	}
}
