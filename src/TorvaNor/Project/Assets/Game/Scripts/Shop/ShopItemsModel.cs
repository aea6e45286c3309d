/*
 * Indexes ShopItem definitions by id and by title for lookup; both GetItem overloads return null
 * when nothing is registered under the key.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopItemsModel
{
    private readonly List<ShopItem> _items = new List<ShopItem>();
    private readonly Dictionary<int, ShopItem> _idDictionary = new Dictionary<int, ShopItem>();
    private readonly Dictionary<string, ShopItem> _titleDictionary = new Dictionary<string, ShopItem>();

    public ShopItem GetItem(int id)
    {
        ShopItem shopItem;
        _idDictionary.TryGetValue(id, out shopItem);
        return shopItem;
    }

    public ShopItem GetItem(string title)
    {
        ShopItem shopItem;
        _titleDictionary.TryGetValue(title, out shopItem);
        return shopItem;
    }

    public void AddItem(ShopItem shopItem)
    {
        // Only positive ids are indexed, so items parsed without an id (default 0) can be found
        // only by title. A repeated id or title replaces the earlier item.
        if (shopItem.Id > 0)
        {
            _idDictionary[shopItem.Id] = shopItem;
        }
        if (shopItem.Title != null)
        {
            _titleDictionary[shopItem.Title] = shopItem;
        }
    }
}
