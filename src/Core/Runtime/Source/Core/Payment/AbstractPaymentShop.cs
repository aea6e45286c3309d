/*
 * Base for store-specific shops. It keeps the package list and the account flag, supplies
 * overridable defaults, and owns six events that subclasses raise through protected helpers. Each
 * helper invokes its event only when it has a subscriber, so raising with no listener does
 * nothing.
 */
namespace Core.Payment
{
	using System;

	public abstract class AbstractPaymentShop
	{
		protected const string NoShopDataError = "Package doesn't have shop data, did you request details before?";
		protected const string ClosingTransactionMessage = "Going to close: {0}";

		protected IPaymentPackage[] _packageVOList;
		protected bool _isAccountValid;

		/// <summary>
		/// Linear search that returns the first package whose ProductIdentifier matches exactly, or
		/// null if none does. _packageVOList must be assigned before this is called.
		/// </summary>
		protected IPaymentPackage GetPackageVobyId(string productIdentifier)
		{
			for (int i = 0; i < this._packageVOList.Length; i++)
			{
				IPaymentPackage paymentPackageVO = this._packageVOList[i];
				if (paymentPackageVO.ProductIdentifier == productIdentifier)
				{
					return paymentPackageVO;
				}
			}

			return null;
		}

		/// <summary>
		/// Returns true unless overridden. PaymentService reads a property of this name on its
		/// active shop to decide whether to raise OnRequestOTL after fetching pending payments.
		/// </summary>
		public virtual bool GetOTLAfterStartup
		{
			get
			{
				return true;
			}
		}

		public virtual bool NeedsOrderId
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Does nothing by default; shops that use the ping JSON override it.
		/// </summary>
		public virtual void SetUserPing(string pingJson)
		{
		}

		public virtual bool IsAccountValid
		{
			get
			{
				return this._isAccountValid;
			}
			// Only subclasses can change the flag.
			protected set
			{
				this._isAccountValid = value;
			}
		}
		#region Events
		public event Action<IPaymentPackage[]> OnProductInfosReceived;

		public event Action<string> OnProductInfosFailed;

		public event Action<string> OnPurchaseSuccess;

		public event Action<PaymentErrorVO> OnPurchaseFailed;

		public event Action<string> OnFinishTransaction;

		public event Action<string> OnVerifyPaymentReceipt;

		protected void FinishTransaction(string transactionOrderId)
		{
			if (this.OnFinishTransaction != null)
			{
				this.OnFinishTransaction(transactionOrderId);
			}
		}

		protected void ProductInfosReceived(IPaymentPackage[] packages)
		{
			if (this.OnProductInfosReceived != null)
			{
				this.OnProductInfosReceived(packages);
			}
		}

		protected void ProductInfosFailed(string error)
		{
			if (this.OnProductInfosFailed != null)
			{
				this.OnProductInfosFailed(error);
			}
		}

		protected void PurchaseSuccess(string packageId)
		{
			if (this.OnPurchaseSuccess != null)
			{
				this.OnPurchaseSuccess(packageId);
			}
		}

		protected void PurchaseFailed(PaymentErrorVO error)
		{
			if (this.OnPurchaseFailed != null)
			{
				this.OnPurchaseFailed(error);
			}
		}

		protected void VerifyPaymentReceipt(string receiptbase64)
		{
			if (this.OnVerifyPaymentReceipt != null)
			{
				this.OnVerifyPaymentReceipt(receiptbase64);
			}
		}
		#endregion
	}
}
