/*
 * Cell for a special offer package. SetPaymentPackage stores the package, buy callback and
 * ShopItemsModel, hooks the button and then fills the cell. SetPrice adds one row per reward: hard
 * currency, plus each custom entry that names a known shop item. It also sets the localized title
 * and the offer image from the metadata entry, and switches between the regular and discounted
 * price layouts. A click passes the package's product identifier to the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using strange.extensions.mediation.impl;
using Core.Payment;
using com.elroria.ggLog;
using TMPro;

public class ShopOfferCellView : View, IHardCurrencyShopCellView
{
    [SerializeField] private TextMeshProUGUI _offerTitle;
    [SerializeField] private Image _offerImage;
    
    [Header("Buy Button")]
    [SerializeField] private Button _button;
    [SerializeField] private TextMeshProUGUI _regularPrice;
    [SerializeField] private TextMeshProUGUI _crossedPrice;
    [SerializeField] private TextMeshProUGUI _discountPrice;
    
    [Header("Discounts")]
    [SerializeField] private GameObject _discountPriceHolder;
    [SerializeField] private GameObject _discountLabel;
    [SerializeField] private TextMeshProUGUI _discountText;

    [Header("Items")]
    [SerializeField] private Transform _items;
    [SerializeField] private ShopOfferItem _offerItemPrefab;

    private PaymentPackage _paymentPackage;
    private UnityAction<string> _buttonAction;
    private ShopItemsModel _shopItemsModel;

    public void SetPaymentPackage(PaymentPackage package, UnityAction<string> action, ShopItemsModel shopItemsModel)
    {
        _paymentPackage = package;
        _buttonAction = action;
        _button.onClick.AddListener(BuyClick);
        // Must be set before SetPrice, which looks up every reward icon through it.
        _shopItemsModel = shopItemsModel;

        SetPrice(_paymentPackage);
    }

    public void SetOfferTitle(string text)
    {
        _offerTitle.text = text;
    }

    public void SetOfferImage(Sprite image)
    {
        _offerImage.sprite = image;
    }

    public void AddItem(Sprite image, string text)
    {
        // Each row is a new ShopOfferItem under _items. A null image keeps the prefab's sprite,
        // and the amount gets a plus prefix, so 5 shows as +5.
        ShopOfferItem item = Instantiate(_offerItemPrefab);
        if (image != null)
        {
            item.Image.sprite = image;
        }

        item.Text.text = "+" + text;
        item.transform.SetParent(_items, false);
    }

    private void SetPrice(PaymentPackage package)
    {
        // Hard currency appears as the first row, using the shop item titled hc, only when the
        // package grants more than zero.
        if (package.currency2 > 0)
        {
            ShopItem shopItemHC = _shopItemsModel.GetItem("hc");
            if (shopItemHC != null)
            {
                AddItem(shopItemHC.Image, package.currency2.ToString());                
            }
        }
        foreach (var item in package.custom)
        {
            // A custom entry's value is used as a shop item title; entries with no matching item
            // get no row.
            ShopItem shopItem = _shopItemsModel.GetItem(item.value);
            if (shopItem != null)
            {
                AddItem(shopItem.Image, item.amount.ToString());                
            }
        }    
        
        SetOfferTitle(Localize.Text(package.basePackageName));

        foreach (var item in package.custom)
        {
            // Only the metaData entry chooses the offer image; if several qualify, the last one
            // wins.
            if (item.id != null && item.id.Equals("metaData") && item.data != null && item.data.item != null)
            {
                ShopItem shopItem = _shopItemsModel.GetItem(item.data.item);
                if (shopItem != null)
                {
                    SetOfferImage(shopItem.Image);
                }
            }
        }

        // A positive bonusInPercent shows the current store price beside the original price
        // crossed out, together with the bonus number; for example, 20 shows as 20. Otherwise only
        // the regular price is shown.
        if (package.bonusInPercent > 0)
        {
            _regularPrice.gameObject.SetActive(false);
            _crossedPrice.gameObject.SetActive(true);
            _discountPrice.gameObject.SetActive(true);
            _discountPriceHolder.gameObject.SetActive(true);
            _discountLabel.gameObject.SetActive(true);
            _discountText.gameObject.SetActive(true);

            _discountPrice.text = package.ShopData.PriceAsString;
            _crossedPrice.text = package.ShopDataOriginal.PriceAsString;
            _discountText.text = package.bonusInPercent.ToString();
        }
        else
        {
            _regularPrice.gameObject.SetActive(true);
            _crossedPrice.gameObject.SetActive(false);
            _discountPrice.gameObject.SetActive(false);
            _discountPriceHolder.gameObject.SetActive(false);
            _discountLabel.gameObject.SetActive(false);
            _discountText.gameObject.SetActive(false);

            _regularPrice.text = package.ShopData.PriceAsString;
        }
    }

    private void BuyClick()
    {
        // Nothing happens until SetPaymentPackage has supplied both a package and a callback.
        if (_paymentPackage != null && _buttonAction != null)
        {
            GGLog.Log("[TEST] Click Buy " + _paymentPackage.ProductIdentifier, LogMessageType.SHOP);
            _buttonAction(_paymentPackage.ProductIdentifier);
        }
    }
}
