/*
 * Contract for a starter-package offer dialog. A presenter fills in the title, description, price,
 * discount, package items and countdown, and listens for the close and buy button signals.
 */
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;

public interface IOfferStarterPackageDialogView
{
    void SetPackageContent(PaymentPackageItem[] offerPackageList);
    void SetPrice(int originalPriceCents, string offerPriceCents, string currencyCode);
    void SetRemainingIterations(int value);
	Signal CloseButtonClickedSignal { get; }
	Signal BuyButtonClickedSignal { get; }
	void SetTitle (string text);
	void SetDescription (string text);
	void SetButtonText (string text);
	void SetDiscountValue (string text);
	void UpdateTime (int secondsLeft);
}
