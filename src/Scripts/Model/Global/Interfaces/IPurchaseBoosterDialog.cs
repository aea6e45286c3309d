/*
 * View for the booster purchase dialog. It shows a booster image, title and description, plus
 * indexed purchase options, each with a cost, amount, button text and confirm callback; one index
 * is marked popular.
 */
using strange.extensions.mediation.api;
using UnityEngine;
using UnityEngine.Events;

internal interface IPurchaseBoosterDialog : IView
{
	GameObject GameObject { get; }
	void SetBoosterImage(PurchaseBoosterDialogView.BoosterType boosterType);
	void SetTitle(string title);
	void SetDescription(string description);
	void SetPopular(int index);
	void SetButtonText(int index, string text);
	void SetBoosterCost(int index, int cost);
	void SetOnCloseDialog(UnityAction e);
	void SetOnPurchaseConfirm (int index, UnityAction e);
    void SetAmount(int index, int amount);
}
