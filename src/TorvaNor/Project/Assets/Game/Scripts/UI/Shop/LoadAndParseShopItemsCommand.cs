/*
 * Loads the shop item definitions XML from Resources, turns each item element into a ShopItem and
 * registers it in ShopItemsModel, which indexes it by id and title.
 */
using UnityEngine;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using strange.extensions.command.impl;

public class LoadAndParseShopItemsCommand : Command
{
    [Inject]
    public ShopItemsModel ShopItemsModel { get; set; }

    public override void Execute()
    {
        // The path is relative to a Resources folder and is given without a file extension.
        TextAsset textAsset = Resources.Load("Config/Definitions/shop_items_definitions") as TextAsset;
        XDocument doc = XDocument.Parse(textAsset.text);
        XElement xml = doc.Root;
        List<ShopItem> items = Parse(xml);

        foreach (var item in items)
        {
            ShopItemsModel.AddItem(item);
        }
    }

    public List<ShopItem> Parse(XElement source)
    {
        List < ShopItem > shopItems = new List<ShopItem>();
        var xmlShopItems = source.Elements("shop_items");
        // Only the first shop_items element under the root is read; a document without one yields
        // an empty list.
        if (xmlShopItems.Any())
        {
            var xmlItems = xmlShopItems.ElementAt(0).Elements("item");

            foreach (var xmlItem in xmlItems)
            {
                ShopItem item = ParseShopItem(xmlItem);
                shopItems.Add(item);
            }
        }
        return shopItems;
    }

    /// <summary>
    /// Missing attributes fall back to id 0, a null image and a null title. For example, an item
    /// with id 3, image gold and title hc later loads its sprite from UI/Icons/Shop/gold.
    /// </summary>
    public ShopItem ParseShopItem(XElement source)
    {
        return new ShopItem
        {
            Id = XMLParseUtil.GetAttribute<int>(source, "id", 0),
            ImagePath = XMLParseUtil.GetAttribute<string>(source, "image", null),
            Title = XMLParseUtil.GetAttribute<string>(source, "title", null),
        };
    }
}
