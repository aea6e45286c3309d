/*
 * Implements the interface the mediator drives. Button clicks are re-sent as signals, and package
 * items, description, button and discount text go to the portrait dialog and portrait data list.
 * Seconds are formatted into a countdown label, and the window title is set through the IWindow
 * received in OnAttachToWindow.
 */
using System.Collections.Generic;
using System.Linq;
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using TMPro;

public class OfferStarterPackageDialogView : View, IWindowListener, IOfferStarterPackageDialogView
{
    [SerializeField] private DataList DataListPortrait;
    [SerializeField] private DataList DataListLandscape;
    [SerializeField] private OfferStarterPackageDialog DialogPortrait;
    [SerializeField] private OfferStarterPackageDialog DialogLandscape;
    [SerializeField] private TextMeshProUGUI countdownText;

    private IWindow _window;

    /// <summary>
    /// Created with the view; the mediator subscribes through the read-only properties below.
    /// </summary>
    private readonly Signal _closeButtonClickedSignal = new Signal();
    private readonly Signal _buyButtonClickedSignal = new Signal();

    public void SetPackageContent(PaymentPackageItem[] offerPackageList)
    {
        List<PaymentPackageItem> itemsToShow = new List<PaymentPackageItem>();

        for (int i = 0; i < offerPackageList.Count(); i++)
        {
            // Only items whose data is null are listed; an empty array yields an empty list.
            if (offerPackageList[i].data == null)
            {
                itemsToShow.Add(offerPackageList[i]);
            }
        }

        // Only the portrait list receives the items.
        DataListPortrait.DataProvider = itemsToShow;
    }

    public void SetPrice(int originalPriceCents, string offerPriceCents, string currencyCode)
    {
    }

    public void SetRemainingIterations(int value)
    {
        string message;
        // Above 1 the text gets a purchaseCounter value, so 3 passes 3. A value of 1 or less uses
        // the text without parameters.
        if(value > 1)
        {
            message = Localize.Text("starterPackage_starterPackageDialog_desc", new System.Collections.Hashtable
            {
                { "purchaseCounter", value }
            });
        }
        else
        {
            message = Localize.Text("starterPackage_starterPackageDialog_desc", null);
        }

        DialogPortrait.SetDescription(message);
    }

    public void CloseButtonClicked()
    {
        // This raises the signal the mediator handles with OnCloseButtonClicked.
        _closeButtonClickedSignal.Dispatch();
    }

    public void BuyButtonClicked()
    {
        _buyButtonClickedSignal.Dispatch();
    }

    public Signal CloseButtonClickedSignal
    {
        get { return _closeButtonClickedSignal; }
    }

    public Signal BuyButtonClickedSignal
    {
        get { return _buyButtonClickedSignal; }
    }

    public void SetTitle(string text)
    {
        // A title set before OnAttachToWindow has supplied the window is dropped.
        if(_window != null)
        {
            _window.Title = text;
        }
    }

    public void UpdateTime(int secondsLeft)
    {
        System.TimeSpan time = System.TimeSpan.FromSeconds(secondsLeft);
        // Days are not shown because Hours wraps at 24. For example, 90061 seconds is 1 day, 1
        // hour, 1 minute and 1 second, and shows as "01:01:01".
        string timerText = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
        countdownText.text = timerText;
    }

    public void OnAttachToWindow(IWindow window)
    {
        this._window = window;
    }

    public void SetDescription(string text)
    {
        DialogPortrait.SetDescription(text);
    }

    public void SetButtonText(string text)
    {
        DialogPortrait.SetButtonText(text);
    }

    public void SetDiscountValue(string text)
    {
        DialogPortrait.SetDiscountValue(text);
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    public void OnCloseWindow()
    {
    }

    public void OnAnimationEvent(string eventText)
    {
    }
}
