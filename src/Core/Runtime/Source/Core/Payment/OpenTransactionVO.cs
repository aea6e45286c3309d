namespace Core.Payment
{
	/// <summary>
	/// A transaction the backend still holds open (OTL entry "N" and "ID"): the product name and the store's order id
	/// </summary>
	public class OpenTransactionVO
	{
		public OpenTransactionVO(string name, string id)
		{
			this.Name = name;
			this.Id = id;
		}

		public string Name { get; private set; }

		public string Id { get; private set; }
	}
}
