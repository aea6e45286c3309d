/*
 * Builds the hard currency shop list. SetPaymentPackages hides the loading text and stores the buy
 * callback and model. It then either shows the empty text for a null collection or rebuilds one
 * HardCurrencyShopCellView per plain PaymentPackage. Cells are kept in _cells so the loading state
 * can hide them and a rebuild can destroy them.
 */
using System.Collections.Generic;
using Core.Payment;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using com.elroria.ggLog;

public class HardCurrencyShopList : MonoBehaviour {

    [SerializeField] private TMPro.TextMeshProUGUI loadingText;
    [SerializeField] private TMPro.TextMeshProUGUI emptyText;
    [SerializeField] private HardCurrencyShopCellView cellPrefab;
    [SerializeField] private ShopOfferCellView offerCellPrefab;
    [SerializeField] private Transform cellsHolder;

    private List<IGamePaymentPackage> _packages = new List<IGamePaymentPackage>();
    private List<HardCurrencyShopCellView> _cells = new List<HardCurrencyShopCellView>();

    private UnityAction<string> OnBuy;
    private ShopItemsModel _shopItemsModel;

    public void SetPaymentPackages(List<IGamePaymentPackage> collection, UnityAction<string> buy, ShopItemsModel shopItemsModel = null)
    {
        ScrollRect scroll = GetComponent<ScrollRect>();

        // dissapears loading text after load
        SetIsLoading(false);

        // save buy action
        OnBuy = buy;

        _shopItemsModel = shopItemsModel;

        // Only a null collection counts as empty; an empty list shows no empty text and leaves the
        // list with no cells.
        if (VerifyPackagesListReady(collection))
        {
            RegisterPaymentPackages(collection);
        }
    }


    protected bool VerifyPackagesListReady(List<IGamePaymentPackage> collection)
    {
        bool showEmpty = collection == null;
        SetShowEmpty(showEmpty);
        return !showEmpty;
    }

    protected void RegisterPaymentPackages(List<IGamePaymentPackage> collection)
    {
        _packages = collection;
        // Old cells are destroyed before new ones are built, so calling this twice does not
        // duplicate rows.
        RemoveAllCells();

        foreach (IGamePaymentPackage package in _packages)
        {
            if (package.ShopData != null)
            {
                IHardCurrencyShopCellView currencyShopCellView = null;

                // A PaymentPackage with custom data is skipped here; packages of any other type
                // get no cell because currencyShopCellView stays null.
                PaymentPackage paymentPackage = package as PaymentPackage;
                if (paymentPackage != null)
                {
                    if (paymentPackage.custom == null)
                    {
                        HardCurrencyShopCellView cellView = Instantiate(cellPrefab);
                        cellView.transform.SetParent(cellsHolder.transform, false);
                        _cells.Add(cellView);
                        currencyShopCellView = cellView;
                    }
                    else
                    {
                        continue;
                    }
                }
                
                if (currencyShopCellView != null)
                {
                    // Each cell receives the same buy callback and shop item model stored by
                    // SetPaymentPackages.
                    currencyShopCellView.SetPaymentPackage(paymentPackage, OnBuy, _shopItemsModel);
                }
            }
            else
            {
                GGLog.LogWarning("Paymante package data is empty", LogMessageType.SHOP);
            }
        }
    }

    public void SetTexts(string loading, string empty)
    {
        loadingText.text = loading;
        emptyText.text = empty;
    }

    private void PackageClicked(string packageId)
    {
        GGLog.Log("Buy " + packageId, LogMessageType.OPERATIONS);
        OnBuy(packageId);
    }

    private void SetShowEmpty(bool empty)
    {
        emptyText.gameObject.SetActive(empty);
    }

    public void SetIsLoading(bool loading)
    {
        // Loading hides every existing cell, and ending loading shows them again. The empty text
        // is cleared either way, and only VerifyPackagesListReady turns it back on.
        SetAllCellsHidden(loading);
        loadingText.gameObject.SetActive(loading);
        emptyText.gameObject.SetActive(false);
    }

    public void SetAllCellsHidden(bool hidden)
    {
        foreach (HardCurrencyShopCellView cell in _cells)
        {
            cell.gameObject.SetActive(!hidden);
        }
    }

    public void RemoveAllCells()
    {
        // Removes from the front until the list is empty, destroying each cell's GameObject.
        while (_cells.Count > 0)
        {
            Destroy(_cells[0].gameObject);
            _cells.RemoveAt(0);
        }
    }
}
