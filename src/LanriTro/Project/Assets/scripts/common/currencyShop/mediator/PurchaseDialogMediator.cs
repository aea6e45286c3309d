/*
 * Mediator for the purchase result dialog. On register it reads the PaymentResultDialogVO stored
 * for UIDescriptor.PurchaseDialog and passes its result and description to PurchaseDialogView. It
 * resolves the icon from ShopItemsModel, with the "generic" item as fallback.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

public class PurchaseDialogMediator : Mediator {
    [Inject]
    public PurchaseDialogView View { get; set; }

    [Inject]
    public ShopItemsModel ShopItemsModel { get; set; }

    // The store purchase's result (BuyPaymentPackageCommand opens this dialog with it)
    public override void OnRegister()
    {
        PaymentResultDialogVO result = Com.ElroRia.CasualUI.CasualUIManager.Instance.GetProperties(UIDescriptor.PurchaseDialog) as PaymentResultDialogVO;
        // Without a PaymentResultDialogVO the view is left unfilled.
        if (result != null)
        {
            ShowPurchaseMessage(result.PaymentResult, result.Description, ShopItemsConstants.ItemCurrency);
        }
    }

    /// <summary>
    /// Uses the item's own image, else the generic item's image. The recursion ends because the
    /// second call passes the generic item itself, so the inequality fails. If no generic item
    /// exists, both sides are null, so it also stops and returns null.
    /// </summary>
    private Sprite GetSprite(ShopItem shopItem)
    {
        Sprite sprite = null;
        if (shopItem != null)
        {
            sprite = shopItem.Image;
        }
        if (sprite == null && shopItem != ShopItemsModel.GetItem("generic"))
        {
            sprite = GetSprite(ShopItemsModel.GetItem("generic"));
        }
        return sprite;
    }

    public void ShowPurchaseMessage(bool success, string message, Sprite icon = null)
    {
        if (icon == null)
        {
            icon = GetSprite(ShopItemsModel.GetItem("generic"));
        }
        View.DisplayPurchase(success, message, icon);
    }

    public void ShowPurchaseMessage(bool success, string message, string itemTitle)
    {
        View.DisplayPurchase(success, message, GetSprite(ShopItemsModel.GetItem(itemTitle)));
    }

    public void ShowPurchaseMessage(bool success, string message, int itemId)
    {
        View.DisplayPurchase(success, message, GetSprite(ShopItemsModel.GetItem(itemId)));
    }
}
