/*
 * Connects the starter package offer dialog to timers, the shop and dialog closing. OnRegister
 * subscribes to the per-second tick, offer expiry and the view's two button signals, and reads the
 * dialog properties stored under "StarterPackageDialog". It then resolves the shop package for the
 * offer and fills the view only if one is found; the title is set in every case. Each tick
 * refreshes the countdown or closes the dialog once time has run out. Buying opens a
 * connection-lost dialog when offline and otherwise starts the purchase; either way the dialog
 * then closes. OnDestroy removes all four listeners.
 */
using Com.ElroRia.CasualUI;
using Core.Payment;
using strange.extensions.mediation.impl;

public class OfferStarterPackageDialogMediator : Mediator
{
    [Inject]
    public IOfferStarterPackageDialogView View { get; set; }

    [Inject]
    public CloseDialogSignal CloseDialogSignal { get; set; }

    [Inject]
    public OpenDialogSignal OpenDialogSignal { get; set; }

    [Inject]
    public OfferExpiredSignal OfferExpiredSignal { get; set; }

    [Inject]
    public IGameModeModel GameModeModel { get; set; }

    [Inject]
    public IShopHandler ShopHandler { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    /// <summary>
    /// Read once in OnRegister; its Offer drives both the countdown and the remaining purchase
    /// count.
    /// </summary>
    private OfferStarterPackageDialogPropertiesVo _dialogPropertiesVo;

    private PaymentPackage _paymentPackage;

    public override void OnRegister()
    {
        // Each AddListener here is matched by a RemoveListener in OnDestroy.
        GameTickManager.Instance.GameTickSecondsSignal.AddListener(OnGameTickSignal);
        OfferExpiredSignal.AddListener(OnOfferExpired);

        View.BuyButtonClickedSignal.AddListener(OnBuyButtonClicked);
        View.CloseButtonClickedSignal.AddListener(OnCloseButtonClicked);

        _dialogPropertiesVo = CasualUIManager.Instance.GetProperties<OfferStarterPackageDialogPropertiesVo>("StarterPackageDialog");

        long userLifeTimeValue = PlayerDataModel.GetUserLifeTimeValue(true);
        // The as-cast gives null for any item that is not a PaymentPackage. The view then stays
        // unfilled, and the buy button does nothing.
        _paymentPackage = ShopHandler.GetSpecialShopItemForOffer(_dialogPropertiesVo.Offer, userLifeTimeValue) as PaymentPackage;

        if (_paymentPackage != null)
        {
            UpdateView();
        }

        // The title is set whether or not a package was found.
        View.SetTitle(Localize.Text("starterPackage_starterPackageDialog_title", null));
    }

    private void OnOfferExpired(OfferDescriptionVO obj, bool requestPaymentPackageList)
    {
        // Only starter package expiries close this dialog; other offer types are ignored.
        if (obj.OfferType == OfferTypeEnum.starterpackage)
        {
            OnClose();
        }
    }

    private void OnGameTickSignal()
    {
        UpdateViewTime();
    }

    private void UpdateViewTime()
    {
        if (_dialogPropertiesVo != null && _dialogPropertiesVo.Offer != null)
        {
            int secondsLeft = _dialogPropertiesVo.Offer.GetSecondsLeft();
            // Zero still shows 00:00:00; the dialog closes on the first tick that reports a
            // negative value.
            if (secondsLeft >= 0)
            {
                View.UpdateTime(secondsLeft);
            }
            else
            {
                OnClose();
            }
        }
    }

    private void UpdateView()
    {
        if (_paymentPackage != null && _paymentPackage.Customs != null)
        {
            View.SetPackageContent(_paymentPackage.Customs);
            // -1 is passed as the original price.
            View.SetPrice(-1, _paymentPackage.ShopData.PriceAsString, _paymentPackage.ShopData.Currency);
            View.SetButtonText(_paymentPackage.ShopData.PriceAsString);
        }

        // Remaining purchases, counting the current one: MaxIterations 3 and Iteration 1 give 3.
        View.SetRemainingIterations(_dialogPropertiesVo.Offer.MaxIterations - _dialogPropertiesVo.Offer.Iteration + 1);
    }

    private void OnCloseButtonClicked()
    {
        OnClose();
    }

    private void OnBuyButtonClicked()
    {
        if (_paymentPackage != null)
        {
            BuyPackage(_paymentPackage);
        }
    }

    private void OnClose()
    {
        CloseDialogSignal.Dispatch(new CloseDialogVO("StarterPackageDialog", false));
    }

    private void BuyPackage(IGamePaymentPackage package)
    {
        // With no connection, ConnectionLostDialog opens instead of a purchase.
        if (!NetworkHandler.IsConnected)
        {
            CasualUIManager.Instance.CreateWindowFromDescriptor(new OpenDialogVO("ConnectionLostDialog", new GenericUIPropertiesVO(), true), true);
        }
        else
        {
            ShopHandler.BuyProduct(package.ProductIdentifier);
        }

        // The dialog closes after both branches, including the offline case.
        OnClose();
    }

    private void OnDestroy()
    {
        // Unsubscribing here stops callbacks from reaching a destroyed mediator.
        GameTickManager.Instance.GameTickSecondsSignal.RemoveListener(OnGameTickSignal);
        OfferExpiredSignal.RemoveListener(OnOfferExpired);

        View.BuyButtonClickedSignal.RemoveListener(OnBuyButtonClicked);
        View.CloseButtonClickedSignal.RemoveListener(OnCloseButtonClicked);
    }
}
