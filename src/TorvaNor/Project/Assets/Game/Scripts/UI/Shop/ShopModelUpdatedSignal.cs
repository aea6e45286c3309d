/*
 * Signal announcing a ShopModel change; ShopModel dispatches it with REGULAR_ITEMS_ADDED.
 */
using strange.extensions.signal.impl;

public class ShopModelUpdatedSignal:Signal<ShopModelUpdateEnum>
{
    
}
