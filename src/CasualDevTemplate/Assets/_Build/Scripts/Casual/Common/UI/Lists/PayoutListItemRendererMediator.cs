/*
 * Polls its renderer every frame. After new data arrives, it looks up the shop item by the
 * package's value and sets the icon.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;

public class PayoutListItemRendererMediator : Mediator
{
    [Inject] public PayoutListItemRenderer View { get; set; }

    [Inject] public ShopItemsModel ShopItemsModel { get; set; }

    private void Update()
    {
        PaymentPackageItem valueEntry = View.Data as PaymentPackageItem;
        if (View.DataDirty)
        {
            if (valueEntry != null)
            {
                ShopItem shopItem = ShopItemsModel.GetItem(valueEntry.value);
                if (shopItem != null)
                {
                    View.SetIconImage(shopItem.Image);
                }
            }

            // Cleared even when no item is found, so the lookup is not retried until Data is set
            // again.
            View.DataDirty = false;
        }
    }
}
