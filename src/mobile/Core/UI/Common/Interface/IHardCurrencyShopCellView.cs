/*
 * Internal shop cell view that shows one payment package with a buy action taking a string and an
 * optional items model that defaults to null.
 */
using strange.extensions.mediation.api;
using UnityEngine;
using UnityEngine.Events;

namespace Com.Cytavik.Puzzler.Runtime
{
	internal interface IHardCurrencyShopCellView : IView
	{
		void SetPaymentPackage(PaymentPackage package, UnityAction<string> action, ShopItemsModel shopItemsModel = null);
	}
}
