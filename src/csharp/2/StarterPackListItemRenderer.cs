/*
 * List item for a starter pack offer. Assigning an OfferListItemVO to Data formats the remaining
 * time as hours, minutes and seconds, and SelectItem dispatches the item on
 * OfferListItemClickedSignal. When no time is left, the timer shows zeros and OfferExpiredSignal
 * is dispatched.
 */
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;

public class StarterPackListItemRenderer : View, IListItemRenderer, IStarterPackListItemRenderer
{
    [Inject]
    public OfferExpiredSignal OfferExpiredSignal { get; set; }

    [SerializeField]
    private TextMeshProUGUI DesscriptionText;

    [SerializeField]
    private TextMeshProUGUI TimeCounter;

    private readonly Signal<OfferListItemVO> _offerListItemClickedSignal = new Signal<OfferListItemVO>();
    public Signal<OfferListItemVO> OfferListItemClickedSignal
    {
        get { return _offerListItemClickedSignal; }
    }

    private readonly Signal _closeSignal = new Signal();
    public Signal CloseSignal
    {
        get { return _closeSignal; }
    }

    private OfferListItemVO _data;

    private bool dataDirty;

    public void SelectItem()
    {
        // Dispatches the stored item, which is null if no valid item was ever assigned.
        OfferListItemClickedSignal.Dispatch(Data as OfferListItemVO);
    }

    public object Data
    {
        get
        { 
            return _data;
        }

        set
        {
            // A value that is not an OfferListItemVO becomes null and leaves the display
            // unchanged.
            _data = value as OfferListItemVO;
            if (_data == null)
                return;

            UpdateTime();
            UpdateOfferText();
            dataDirty = true;
        }
    }

    protected void Update()
    {
        if (dataDirty)
        {
            dataDirty = false;
        }
    }

    public void UpdateTime()
    {
        // Does nothing without an item, an offer or a timer text.
        if (_data != null && _data.Offer != null && TimeCounter != null)
        {
            int secondsLeft = _data.Offer.GetSecondsLeft();

            if (secondsLeft > 0)
            {
                TimeSpan timeLeft = TimeSpan.FromSeconds(secondsLeft);
                // Hours is the hour part within a day, so 90000 seconds (one day and one hour)
                // formats as 01:00:00.
                TimeCounter.text = string.Format("{0:D2}:{1:D2}:{2:D2}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
            }
            else
            {
                TimeCounter.text = "00:00:00";


                // Dispatched each time UpdateTime runs with no time left, not just the first time.
                OfferExpiredSignal.Dispatch(_data.Offer, false);
            }
        }
    }

    private void UpdateOfferText()
    {
        if (_data != null && _data.Offer != null)
        {
        }
    }
}
