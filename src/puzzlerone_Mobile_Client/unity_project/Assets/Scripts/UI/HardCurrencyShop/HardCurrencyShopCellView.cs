/*
 * Shows one hard-currency payment package as a recyclable shop list cell: an icon picked by the
 * package index, the currency2 amount, the store price string and a buy button. SetDataModel or
 * SetPaymentPackage fills the cell, and ResetCell empties it. A click passes the package's
 * ProductIdentifier to the action supplied with the data, but only while both the package and the
 * action are set.
 */
namespace Pz.UI.HardCurrencyShop
{
	using UnityEngine;
	using UnityEngine.UI;
	using strange.extensions.mediation.api;
	using UnityEngine.Events;
	using TMPro;
	using com.elroria.ggLog;

	public class HardCurrencyShopCellView : RecyclingScrollViewCell, IView, IHardCurrencyShopCellView
	{
		[SerializeField]
		[Header(" ")]
		private TextMeshProUGUI _regularAmount;

		[SerializeField]
		[Header("Buy Button")]
		private Button _button;
		[SerializeField]
		private TextMeshProUGUI _regularPrice;
		[SerializeField]
		private TextMeshProUGUI _crossedPrice;
		[SerializeField]
		private TextMeshProUGUI _discountPrice;

		[SerializeField]
		[Header("Discounts")]
		private GameObject _discountLabel;
		[SerializeField]
		private TextMeshProUGUI _discountText;

		[Header("Bands")]
		[SerializeField]
		private GameObject _valueBand;
		[SerializeField]
		private TextMeshProUGUI _valueBandText;
		[SerializeField]
		private GameObject _popularBand;
		[SerializeField]
		private TextMeshProUGUI _popularBandText;

		/// <summary>
		/// Set by SetPaymentPackage and cleared by ResetCell; BuyClick does nothing while it is
		/// null.
		/// </summary>
		private PaymentPackage _paymentPackage;

		private UnityAction<string> _buttonAction;

		/// <summary>
		/// One icon per package index; SetProductDisplay handles indexes past the end.
		/// </summary>
		[SerializeField]
		[Header("Product")]
		private Image[] _icons = new Image[5];


		public override void ResetCell(TypeOrder order)
		{
			_paymentPackage = null;
		}

		public override void SetDataModel(object model, UnityAction<string> action)
		{
			_paymentPackage = model as PaymentPackage;
			SetPaymentPackage(_paymentPackage, action);
		}

		public void SetPaymentPackage(PaymentPackage package, UnityAction<string> action, ShopItemsModel shopItemsModel = null)
		{
			// add data to component
			_paymentPackage = package;
			_buttonAction = action;

			// Removing the listener first keeps a reused cell from holding BuyClick twice, which
			// would fire the action twice per click.
			_button.onClick.RemoveListener(BuyClick);
			_button.onClick.AddListener(BuyClick);

			_popularBand.SetActive(false);
			_valueBand.SetActive(false);


			SetProductDisplay(_paymentPackage.index);
			SetAmount(_paymentPackage);
			
			SetPrice(_paymentPackage);
			
		}

		private void SetProductDisplay(int index)
		{
			// With five icons, index 2 shows only icon 2; index 7 hides all five in the loop, and
			// the check below then shows icon 4; a negative index leaves all icons hidden.
			for (var i=0; i<_icons.Length; i++) 
			{
				_icons[i].gameObject.SetActive (i == index);
			}

			if (index >= _icons.Length) 
			{
				_icons [_icons.Length-1].gameObject.SetActive (true);
			}
        }

        private void SetAmount(PaymentPackage package)
        {
			if (package == null) {
				return;
			}

			_regularAmount.text = package.currency2.ToString();
        }

		public override int HoldersAvailable
		{
			get { return 1; }
		}

		private void BuyClick()
		{
			if (_paymentPackage != null && _buttonAction != null)
			{
				GGLog.Log("[TEST] Click Buy " + _paymentPackage.ProductIdentifier, LogMessageType.SHOP);
				_buttonAction(_paymentPackage.ProductIdentifier);
			}
		}
        private void ProcessLabelRendering(PaymentPackageVO packageModel)
		{
			
		}

		private void SetPrice(PaymentPackage package)
		{
			// Each time the cell is filled, only the regular price is shown; the crossed price,
			// discount price and discount label are hidden.
			_regularPrice.gameObject.SetActive(true);
			_crossedPrice.gameObject.SetActive(false);
			_discountPrice.gameObject.SetActive(false);

			_discountLabel.gameObject.SetActive(false);

			_regularPrice.text = package.ShopData.PriceAsString;

			GGLog.Log("Set package price to " + package.ShopData.PriceAsString, LogMessageType.SHOP);
		}

		private void ProcessPayoutRendering(PaymentPackageVO packageModel)
        {

        }

		private void ProcessPriceRendering(PaymentPackageVO packageModel)
		{
		}
	}
}
