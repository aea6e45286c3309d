/*
 * Hard currency shop dialog with its GameObject, title, list texts and loading state, plus a
 * package list with a buy callback that takes a string. It also offers test packages, closing, and
 * a hook for the close button.
 */
using System.Collections.Generic;

using Core.Payment;
using UnityEngine;
using UnityEngine.Events;

namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IHardCurrencyShopDialog
	{
		GameObject GameObject { get; }

		void SetTitle(string title);

		void SetShoppingListTexts(string loadingText, string emptyText);

		void SetIsLoading(bool loading);

		void SetHardCurrencyPackages(List<IGamePaymentPackage> collection, UnityAction<string> OnBuy, ShopItemsModel shopItemsModel);

		void SetTestCurrencyPackages(UnityAction<string> OnBuy);

		void CloseView();

		void SetOnCloseButton(UnityAction action);
	}
}
