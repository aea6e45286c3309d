// The store stand-in: stands in for the Google Play store of the Core payment library (PaymentShopGooglePlay),
// a plain stand-in, billing is not rebuilt. It answers product infos for the packages it is asked about and every
// purchase with a failure (unpaid). A test's own call MissNextProductInfosForTest() makes it answer the next infos
// request with none. Only a test's own call, PayNextPurchaseForTest(), makes the next purchase succeed:
// its receipt (base64 of {"orderId","productId"}) then goes to the backend for verification (VPP), and when the backend
// lists the order as open (OTL) the transaction is finished (FTA) and the purchase reported as successful.
namespace Core.Payment
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using Core.Logging;

	public class PaymentShopGooglePlay : AbstractPaymentShop, IPaymentShop
	{
		private const string GooglePlayStoreId = "googleplay";
		private const string Unpaid = "unpaid";

		private static ICoreLogger _logger = CoreLoggerFactory.GetLogger<PaymentShopGooglePlay>();
		private static int _paidPurchasesForTests;
		private static int _missingProductInfosForTests;
		private static int _nextOrderNumber = 1;

		private readonly List<GooglePurchase> _unfinishedPurchases = new List<GooglePurchase>();

		public PaymentShopGooglePlay(string iabKey)
		{
			this.IsAccountValid = true;
		}

		/// <summary>
		/// For tests only: the next purchase is paid instead of refused.
		/// </summary>
		public static void PayNextPurchaseForTest()
		{
			_paidPurchasesForTests++;
		}

		/// <summary>
		/// For tests only: the next product-info request gets no infos (null), as when the store cannot give them.
		/// </summary>
		public static void MissNextProductInfosForTest()
		{
			_missingProductInfosForTests++;
		}

		public void Init(Action<bool> initializeComplete)
		{
			initializeComplete(true);
		}

		public void GetProductInfoFromStoreBackend(string[] ids, IPaymentPackage[] packages)
		{
			if (_missingProductInfosForTests > 0)
			{
				_missingProductInfosForTests--;
				this.ProductInfosReceived(null);
				return;
			}

			this._packageVOList = packages;
			for (int i = 0; i < packages.Length; i++)
			{
				packages[i].ShopData = new StoreShopData(packages[i].ProductIdentifier);
			}

			this.ProductInfosReceived(packages);
		}

		public void BuyPackage(IPaymentPackage package)
		{
			if (package.ShopData == null)
			{
				this.PurchaseFailed(new PaymentErrorVO(-1, NoShopDataError));
				return;
			}

			if (_paidPurchasesForTests == 0)
			{
				_logger.Info(string.Format("Purchase of {0} refused: {1}", package.ProductIdentifier, Unpaid));
				this.PurchaseFailed(new PaymentErrorVO(-1, Unpaid));
				return;
			}

			_paidPurchasesForTests--;
			GooglePurchase purchase = new GooglePurchase
			{
				OrderId = "GPA.standin." + _nextOrderNumber++,
				ProductId = package.ProductIdentifier,
				PackageName = GooglePlayStoreId
			};
			purchase.JsonData = string.Format("{{\"orderId\":\"{0}\",\"productId\":\"{1}\"}}", purchase.OrderId, purchase.ProductId);
			this._unfinishedPurchases.Add(purchase);

			this.VerifyPaymentReceipt(Convert.ToBase64String(Encoding.UTF8.GetBytes(purchase.JsonData)));
		}

		public void CloseOpenTransactions(OpenTransactionVO[] openTransaction)
		{
			for (int i = 0; i < openTransaction.Length; i++)
			{
				OpenTransactionVO transaction = openTransaction[i];
				GooglePurchase purchase = transaction == null ? null : this._unfinishedPurchases.Find(p => p.OrderId == transaction.Id);
				if (purchase == null)
				{
					continue;
				}

				_logger.Info(string.Format(ClosingTransactionMessage, purchase.OrderId));
				this._unfinishedPurchases.Remove(purchase);
				this.FinishTransaction(purchase.OrderId);
				this.PurchaseSuccess(purchase.ProductId);
			}
		}

		public void GetPendingPayments()
		{
		}

		public void PaymentVerificationSuccess()
		{
		}

		public void OrderIDReceived(string orderId)
		{
		}

		public bool RequiresPackages
		{
			get { return true; }
		}

		// the stand-in keeps no purchases between runs
		public bool CanHavePendingPayments
		{
			get { return false; }
		}

		public string StoreId
		{
			get { return GooglePlayStoreId; }
		}

		public void Dispose()
		{
			this._unfinishedPurchases.Clear();
		}

		private class StoreShopData : IShopData
		{
			public StoreShopData(string productId)
			{
				this.Title = productId;
				this.Description = productId;
			}

			public string PriceAsString
			{
				get { return "0.99"; }
			}

			public string Title { get; private set; }

			public string Description { get; private set; }

			public string Currency
			{
				get { return "EUR"; }
			}
		}
	}
}
