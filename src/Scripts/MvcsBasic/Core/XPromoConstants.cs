/// <summary>
/// Four fixed tracking URLs, one click and one impression URL each for Android and iOS. The
/// bracketed tokens such as [GNIP], [google_aid] and [ios_ifa] are left in the strings; this class
/// does nothing to fill them in.
/// </summary>
public class XPromoConstants
{
	public const string CLICK_ANDROID = "https://PUBLISHER_ID.measurementapi.com/serve?action=click&publisher_id=PUBLISHER_ID&site_id=ANDROID_SITE_ID&offer_id=ANDROID_OFFER_ID&my_campaign=Sunny%20Smash&sub1=[GNIP]&google_aid=[google_aid]";

	public const string CLICK_IOS = "https://PUBLISHER_ID.measurementapi.com/serve?action=click&publisher_id=PUBLISHER_ID&site_id=IOS_SITE_ID&offer_id=IOS_OFFER_ID&my_campaign=Sunny%20Smash&sub1=[GNIP]&ios_ifa=[ios_ifa]";

	public const string IMPRESSION_ANDROID = "https://PUBLISHER_ID.measurementapi.com/serve?action=impression&publisher_id=PUBLISHER_ID&site_id=ANDROID_SITE_ID&offer_id=ANDROID_OFFER_ID&my_campaign=Sunny%20Smash&sub1=[GNIP]&google_aid=[google_aid]";

	public const string IMPRESSION_IOS = "https://PUBLISHER_ID.measurementapi.com/serve?action=impression&publisher_id=PUBLISHER_ID&site_id=IOS_SITE_ID&offer_id=IOS_OFFER_ID&my_campaign=Sunny%20Smash&sub1=[GNIP]&ios_ifa=[ios_ifa]";
}
