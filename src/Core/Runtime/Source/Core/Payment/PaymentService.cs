/*
 * Drives one store shop through three states (Virgin, Initializing, Ready) and re-raises its
 * results as game-facing events. Init starts the shop once. When the shop's init callback fires,
 * the service becomes Ready, subscribes to the shop's purchase, verify and finish events, and may
 * look for pending payments. Requests guarded by the Ready check throw InvalidOperationException
 * through WarnNotInitialized if called earlier, and three of them also stop when the shop reports
 * an invalid account. Product info requests add extra entries for discounted packages so that the
 * original shop data can be attached to each result.
 */
namespace Core.Payment
{
	using System;
	using System.Collections.Generic;

	using Core.Logging;

	public sealed class PaymentService : IDisposable, IPaymentService, IPaymentServiceInternal
	{
		private enum ServiceState
		{
			Virgin = 0,
			Initializing = 1,
			Ready = 2,
		}

		/// <summary>
		/// Starts as Virgin, the default enum value. Only Init moves it to Initializing, and only
		/// the shop's init callback moves it to Ready.
		/// </summary>
		private PaymentService.ServiceState _currentState;
		private IPaymentShop _activePaymentShop;
		/// <summary>
		/// When true, a successful init checks for pending payments straight away.
		/// </summary>
		private bool _checkForUnfinishedTransactionsOnInit = true;

		/// <summary>
		/// Called once with the shop's init result, then cleared.
		/// </summary>
		private Action<bool> _customGameInitCallback;
		private static ICoreLogger _logger = CoreLoggerFactory.GetLogger<PaymentService>();

		public PaymentService(IPaymentShop paymentShop)
		{
			if (paymentShop != null)
			{
				this._activePaymentShop = paymentShop;
			}
			else
			{
				throw new ArgumentException("PaymentShop cannot be NULL!!!");
			}
		}

		public event Action<IGamePaymentPackage[]> OnProductInfosReceived;

		public event Action<string> OnProductInfosFailed;

		public event Action<string> OnPurchaseSuccess;

		public event Action<PaymentErrorVO> OnPurchaseFailed;

		public event Action<string, string> OnVerifyPurchase;

		public event Action<string, string> OnFinishTransaction;

		public event Action<string> OnRequestOTL;

		/// <summary>
		/// Runs as the shop's init callback. The state becomes Ready whether or not success is
		/// true, so later requests pass the Ready guard even after a failed init. The
		/// pending-payment check runs only on success.
		/// </summary>
		private void OnShopInitialized(bool success)
		{
			this._currentState = PaymentService.ServiceState.Ready;
			// These subscriptions are made here, not in the constructor, so the shop's purchase
			// events reach the game only after init. Dispose removes the same four handlers.
			this._activePaymentShop.OnPurchaseSuccess += new Action<string>(this.PurchaseSuccess);
			this._activePaymentShop.OnPurchaseFailed += new Action<PaymentErrorVO>(this.PurchaseFailed);
			this._activePaymentShop.OnVerifyPaymentReceipt += new Action<string>(this.activePaymentShop_OnVerifyPaymentReceipt);
			this._activePaymentShop.OnFinishTransaction += new Action<string>(this.activePaymentShop_OnFinishTransaction);
			// The custom callback runs before the pending-payment check, so the game sees the init
			// result first.
			if (this._customGameInitCallback != null)
			{
				this._customGameInitCallback(success);
				this._customGameInitCallback = null;
			}

			if (success)
			{
				if (this._checkForUnfinishedTransactionsOnInit)
				{
					this.CheckForUnfinishedTransactions();
				}
				else
				{
					_logger.Debug("Automatic checking for unfinished transactions is disabled.");
				}
			}
			else
			{
				_logger.Debug("Can not check for unfinished transactions.");
			}
		}

		/// <summary>
		/// Manually call this method to really check for uncompleted transactions.
		/// </summary>
		public void CheckForUnfinishedTransactions()
		{
			if (this._currentState != PaymentService.ServiceState.Ready)
			{
				this.WarnNotInitialized();
				return;
			}

			if (!this._activePaymentShop.IsAccountValid)
			{
				_logger.Warn("Players account is invalid");
				return;
			}

			// A shop that reports no pending payments skips both the pending fetch and the OTL
			// request.
			if (this._activePaymentShop.CanHavePendingPayments)
			{
				this._activePaymentShop.GetPendingPayments();
				if (this._activePaymentShop.GetOTLAfterStartup)
				{
					this.requestOTL(this._activePaymentShop.StoreId);
				}
			}
		}

		/// <summary>
		/// Shop events carry only the order id or the receipt; the service adds the active shop's
		/// StoreId before re-raising them.
		/// </summary>
		private void activePaymentShop_OnFinishTransaction(string transactionOrderId)
		{
			this.finishTransaction(this._activePaymentShop.StoreId, transactionOrderId);
		}

		private void activePaymentShop_OnVerifyPaymentReceipt(string receiptBase64)
		{
			this.verify(this._activePaymentShop.StoreId, receiptBase64);
		}

		public void Init()
		{
			// Calls after the first do nothing, so the shop is initialized at most once per
			// service.
			if (this._currentState == PaymentService.ServiceState.Virgin)
			{
				this._currentState = PaymentService.ServiceState.Initializing;
				this._activePaymentShop.Init(new Action<bool>(this.OnShopInitialized));
			}
		}

		/// <summary>
		/// The callback is stored before Init is called. During Initializing it replaces whichever
		/// callback was waiting; from Ready, Init starts nothing.
		/// </summary>
		public void Init(Action<bool> customGameInitCallback)
		{
			this._customGameInitCallback = customGameInitCallback;
			this.Init();
		}

		#region RequestInformation
		/// <summary>
		/// Sends the identifiers and the package objects together, with skus[i] paired with
		/// packages[i].
		/// </summary>
		private void RequestProductInfos(IPaymentPackage[] packages)
		{
			string[] skus = new string[packages.Length];
			for (int i = 0; i < packages.Length; ++i)
			{
				var package = packages[i];
				skus[i] = package.ProductIdentifier;
			}

			_logger.Debug(string.Format("Getting product info for: {0}", string.Join(", ", skus)));

			this._activePaymentShop.GetProductInfoFromStoreBackend(skus, packages);
		}
		#endregion

		public void Dispose()
		{
			// Removing a newly created delegate works because delegates compare equal by target
			// and method. If init never finished, no handlers were added, and these removals do
			// nothing.
			this._activePaymentShop.OnPurchaseSuccess -= new Action<string>(this.PurchaseSuccess);
			this._activePaymentShop.OnPurchaseFailed -= new Action<PaymentErrorVO>(this.PurchaseFailed);
			this._activePaymentShop.OnVerifyPaymentReceipt -= new Action<string>(this.activePaymentShop_OnVerifyPaymentReceipt);
			this._activePaymentShop.OnFinishTransaction -= new Action<string>(this.activePaymentShop_OnFinishTransaction);

			this._activePaymentShop.Dispose();
			this._activePaymentShop = null;

			_customGameInitCallback = null;
		}

		public void GetProductInfos(IGamePaymentPackage[] packages)
		{
			if (this._currentState != PaymentService.ServiceState.Ready)
			{
				this.WarnNotInitialized();
				return;
			}

			if (!this._activePaymentShop.IsAccountValid)
			{
				_logger.Warn("Players account is invalid");
				this.ProductInfosFailed("Players account is invalid");
				return;
			}

			// Added for each request; the handler removes one subscription when a reply arrives.
			this._activePaymentShop.OnProductInfosReceived += new Action<IPaymentPackage[]>(this.DiscountedProductInfosReceived);

			List<IPaymentPackage> requestPackages = new List<IPaymentPackage>();
			for (int i = 0; i < packages.Length; i++)
			{
				var package = packages[i];
				requestPackages.Add(package);
				// A discounted package, such as ProductIdentifier "gems_sale" with
				// ProductIdentifierOriginal "gems", adds a second entry for "gems" that links back
				// to it, so both skus are requested. Packages without a different original add
				// only themselves.
				if (package.ProductIdentifierOriginal != null && package.ProductIdentifierOriginal != package.ProductIdentifier)
				{
					OriginalGamePaymentPackage originalPackage = new OriginalGamePaymentPackage { ProductIdentifier = package.ProductIdentifierOriginal, DiscountedPackage = package };
					requestPackages.Add(originalPackage);
				}
			}

			this.RequestProductInfos(requestPackages.ToArray());
		}

		/// <summary>
		/// Converts the private OriginalGamePaymentPackage class into IPaymentPackage and adds original sku data to the VO
		/// </summary>
		/// <param name="packages">Packages.</param>
		private void DiscountedProductInfosReceived(IPaymentPackage[] packages)
		{
			this._activePaymentShop.OnProductInfosReceived -= new Action<IPaymentPackage[]>(this.DiscountedProductInfosReceived);

			// A null reply is passed on as null, not as an empty array.
			if (packages == null)
			{
				this.ProductInfosReceived(null);
				return;
			}

			List<IGamePaymentPackage> filteredList = new List<IGamePaymentPackage>();
			for (int i = 0; i < packages.Length; i++)
			{
				var package = packages[i];
				// Game packages are returned. When a package is its own original, its ShopData is
				// also copied to ShopDataOriginal.
				if (package is IGamePaymentPackage)
				{
					IGamePaymentPackage pkg = package as IGamePaymentPackage;
					if (pkg.ProductIdentifierOriginal == pkg.ProductIdentifier)
					{
						pkg.ShopDataOriginal = pkg.ShopData;
					}
					filteredList.Add(pkg);
				}
				else if (package is OriginalGamePaymentPackage)
				{
					OriginalGamePaymentPackage pkg = package as OriginalGamePaymentPackage;
					pkg.DiscountedPackage.ShopDataOriginal = pkg.ShopData;
				}
			}

			this.ProductInfosReceived(filteredList.ToArray());
		}

		#region Buy
		public void BuyPackage(IGamePaymentPackage package)
		{
			if (this._currentState != PaymentService.ServiceState.Ready)
			{
				this.WarnNotInitialized();
				return;
			}

			// An invalid account is reported through OnPurchaseFailed with code -1 instead of
			// being thrown.
			if (!this._activePaymentShop.IsAccountValid)
			{
				_logger.Warn("Players account is invalid");
				this.PurchaseFailed(new PaymentErrorVO(-1, "Players account is invalid"));
				return;
			}

			_logger.Info(string.Format("Going to buy package: {0}", package.ProductIdentifier));
			this._activePaymentShop.BuyPackage(package);
		}
		#endregion

		public void Pause(bool pauseStatus)
		{
		}

		public bool IsInitialized
		{
			get
			{
				return this._currentState == PaymentService.ServiceState.Ready;
			}
		}

		public string ActiveStoreId
		{
			get
			{
				return this._activePaymentShop.StoreId;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Core.Payment.PaymentService"/> includes pending transactions when user inits
		/// </summary>
		/// <value><c>true</c> if check for unfinished transactions on init; otherwise, <c>false</c>.</value>
		public bool CheckForUnfinishedTransactionsOnInit
		{
			get
			{
				return this._checkForUnfinishedTransactionsOnInit;
			}
			set
			{
				this._checkForUnfinishedTransactionsOnInit = value;
			}
		}

		public void SetUserPing(string pingJson)
		{
			_logger.Debug(string.Format("Setting user PING: {0}", pingJson));

			this._activePaymentShop.SetUserPing(pingJson);
		}

		public bool IsAccountValid
		{
			get
			{
				return this._activePaymentShop.IsAccountValid;
			}
		}

		public void CloseOpenTransactions(OpenTransactionVO[] openTransaction)
		{
			if (this._currentState != PaymentService.ServiceState.Ready)
			{
				this.WarnNotInitialized();
				return;
			}

			if (openTransaction != null)
			{
				_logger.Info(string.Format("Closing {0} transactions", openTransaction.Length));

				// A null array only logs a warning. An empty array logs "Closing 0 transactions"
				// and does not reach the shop.
				if (openTransaction.Length > 0)
				{
					this._activePaymentShop.CloseOpenTransactions(openTransaction);
				}
			}
			else
			{
				_logger.Warn("No transactions to close");
			}
		}

		public void OrderIdReceived(string orderId)
		{
			if (this._currentState != PaymentService.ServiceState.Ready)
			{
				this.WarnNotInitialized();
				return;
			}

			_logger.Debug(string.Format("Received OrderId: {0}", orderId));

			this._activePaymentShop.OrderIDReceived(orderId);
		}

		/// <summary>
		/// Only failures are acted on: a failed verification becomes OnPurchaseFailed with the
		/// given code and message, and success raises nothing here.
		/// </summary>
		public void ReceiptVerifiactionReceived(bool success, int errorCode, string errorMessage)
		{
			if (!success)
			{
				this.PurchaseFailed(new PaymentErrorVO(errorCode, errorMessage));
			}
		}

		private void ProductInfosReceived(IGamePaymentPackage[] packages)
		{
			if (this.OnProductInfosReceived != null)
			{
				this.OnProductInfosReceived(packages);
			}
		}

		private void ProductInfosFailed(string error)
		{
			if (this.OnProductInfosFailed != null)
			{
				this.OnProductInfosFailed(error);
			}
		}

		private void PurchaseSuccess(string packageId)
		{
			if (this.OnPurchaseSuccess != null)
			{
				this.OnPurchaseSuccess(packageId);
			}
		}

		private void PurchaseFailed(PaymentErrorVO error)
		{
			if (this.OnPurchaseFailed != null)
			{
				this.OnPurchaseFailed(error);
			}
		}

		private void verify(string storeId, string receiptBase64)
		{
			if (this.OnVerifyPurchase != null)
			{
				this.OnVerifyPurchase(storeId, receiptBase64);
			}
		}

		private void finishTransaction(string storeId, string transactionOrderId)
		{
			if (this.OnFinishTransaction != null)
			{
				this.OnFinishTransaction(storeId, transactionOrderId);
			}
		}

		private void requestOTL(string storeId)
		{
			if (this.OnRequestOTL != null)
			{
				this.OnRequestOTL(storeId);
			}
		}

		/// <summary>
		/// Logs and then throws InvalidOperationException, so each guard that calls it ends the
		/// public call with that exception.
		/// </summary>
		private void WarnNotInitialized()
		{
			_logger.Warn("Payment service is not initialized!");
			throw new InvalidOperationException("Payment service is not initialized!");
		}

		/// <summary>
		/// Carries an original sku through the shop request; DiscountedPackage links back to the
		/// package that receives its ShopData.
		/// </summary>
		private class OriginalGamePaymentPackage : IPaymentPackage
		{
			public string ProductIdentifier { get; set; }
			public IShopData ShopData { get; set; }
			public IGamePaymentPackage DiscountedPackage { get; set; }
		}
	}
}
