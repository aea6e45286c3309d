/*
 * Shows a cross-promotion banner and reports it. Registering dispatches a view-tracking signal and
 * fires a request to an impression link. Pressing Play dispatches a click-tracking signal and
 * opens the click link in the browser. Both links come from GetLink, which fills the tracking Gnip
 * and the device advertising id into a fixed template.
 */
using Com.ElroRia.CasualUI;
using UnityEngine;
using UnityEngine.Events;
using strange.extensions.mediation.impl;
using Elroria.Core.Tracking;

public class XPromoDialogMediator : Mediator
{
    [Inject]
    public XPromoDialogView View { get; set; }

    [Inject]
    public TrackBannerCrossPromotionSignal TrackBannerCrossPromotionSignal { get; set; }

    [Inject]
    public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public IDeviceInfoModel DeviceInfoModel{get;set;}   


    public override void OnRegister()
	{
		View.play += OnPlay;
		TrackBannerCrossPromotionSignal.Dispatch(BannerActionType.bannerView);

		// Constructing a WWW starts the web request at once; the response is never read.
		WWW www = new WWW(GetLink(BannerActionType.bannerView));
	}

	public override void OnRemove()
	{
		// Removes the handler added in OnRegister, so the view no longer calls into this mediator
		// after removal.
		View.play -= OnPlay;
	}

	public void OnPlay()
	{
		TrackBannerCrossPromotionSignal.Dispatch(BannerActionType.bannerClick);
		Application.OpenURL(GetLink(BannerActionType.bannerClick));
	}

    private string GetLink(BannerActionType type)
    {
        string gnip = TrackingSharedDataModel.Gnip;

        string google_aid = DeviceInfoModel.AdvertisingId;

        string returnURLString = string.Empty;
        // Any type other than bannerClick, including bannerView, gets the impression template.
        if (type == BannerActionType.bannerClick)
            returnURLString = "https://PUBLISHER_ID.measurementapi.com/serve?action=click&publisher_id=PUBLISHER_ID&site_id=SITE_ID&offer_id=OFFER_ID&my_campaign=Sunny%20Smash&sub1=[GNIP]&google_aid=[google_aid]";
        else
            returnURLString = "https://PUBLISHER_ID.measurementapi.com/serve?action=impression&publisher_id=PUBLISHER_ID&site_id=SITE_ID&offer_id=OFFER_ID&my_campaign=Sunny%20Smash&sub1=[GNIP]&google_aid=[google_aid]";

        // string.Replace with a null replacement deletes the token, so a missing advertising id or
        // Gnip leaves that query parameter empty.
        returnURLString = returnURLString.Replace("[google_aid]", google_aid);

        returnURLString = returnURLString.Replace("[GNIP]", gnip);

        return returnURLString;
    }
}
