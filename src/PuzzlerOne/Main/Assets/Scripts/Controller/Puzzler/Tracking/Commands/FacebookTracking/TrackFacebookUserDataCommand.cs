/*
 * Sends a Facebook user-data tracking event. Shared identity fields are always filled, and profile
 * fields are copied from the Facebook user model only when its data object exists. The finished
 * event is logged and tracked. parseAgeRange turns the age range dictionary into one of three
 * bucket labels.
 */
using System.Collections.Generic;
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackFacebookUserDataCommand : Command
{
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public ITrackingService PuzzlerTrackingService { get; set; }

    [Inject]
    public IFacebookUserModel FacebookUserModel { get; set; }

    public override void Execute()
    {
		var userData = PuzzlerTrackingService.GetEvent<UserData>();
        userData.EventId = 99;
        userData.PlayerId = TrackingSharedDataModel.PlayerId;
        userData.InstanceId = TrackingSharedDataModel.InstanceId;
        userData.NetworkId = TrackingSharedDataModel.NetworkId;
        userData.GameId = TrackingSharedDataModel.GameId;
        userData.ZoneId = TrackingSharedDataModel.ZoneId;
		userData.Timestamp = TrackingSharedDataModel.TimeStamp;

		// Without Facebook data the profile fields keep whatever GetEvent supplied, and the event
		// is still tracked with identity fields only.
		if (FacebookUserModel.UserInfoFacebookDataVo != null) 
		{
			com.elroria.ggLog.GGLog.Log("FacebookUserModel.UserInfoFacebookDataVo.FacebookUserId " + FacebookUserModel.UserInfoFacebookDataVo.FacebookUserId, com.elroria.ggLog.LogMessageType.TRACKING);
			userData.Facebook_id = FacebookUserModel.UserInfoFacebookDataVo.FacebookUserId;
			com.elroria.ggLog.GGLog.Log("FacebookUserModel.UserInfoFacebookDataVo.FirstName " + FacebookUserModel.UserInfoFacebookDataVo.FirstName, com.elroria.ggLog.LogMessageType.TRACKING);
			// Joined with one space, so first name A and last name B give "A B"; the separate
			// first and last name fields are set as well.
			userData.Full_name = FacebookUserModel.UserInfoFacebookDataVo.FirstName + " " + FacebookUserModel.UserInfoFacebookDataVo.LastName;
			com.elroria.ggLog.GGLog.Log("FacebookUserModel.UserInfoFacebookDataVo.LastName " + FacebookUserModel.UserInfoFacebookDataVo.LastName, com.elroria.ggLog.LogMessageType.TRACKING);
			userData.First_name = FacebookUserModel.UserInfoFacebookDataVo.FirstName;
			userData.Last_name = FacebookUserModel.UserInfoFacebookDataVo.LastName;
			com.elroria.ggLog.GGLog.Log("FacebookUserModel.UserInfoFacebookDataVo.link " + FacebookUserModel.UserInfoFacebookDataVo.link, com.elroria.ggLog.LogMessageType.TRACKING);
			userData.Profile_link = FacebookUserModel.UserInfoFacebookDataVo.link;
			userData.Gender_name = FacebookUserModel.UserInfoFacebookDataVo.gender;
			userData.Locale_code = FacebookUserModel.UserInfoFacebookDataVo.locale;
			// The verified flag is stored as an int: true becomes 1, false becomes 0.
			userData.Is_account_verified = FacebookUserModel.UserInfoFacebookDataVo.isVerified ? 1 : 0;
			userData.Facebook_age_range = parseAgeRange(FacebookUserModel.UserInfoFacebookDataVo.ageRange);
			userData.Utc_offset = (int)FacebookUserModel.UserInfoFacebookDataVo.timezone;
			userData.Birthday = FacebookUserModel.UserInfoFacebookDataVo.birthday;
			userData.Email = FacebookUserModel.UserInfoFacebookDataVo.email;
			userData.Facebook_business_token = FacebookUserModel.UserInfoFacebookDataVo.tokenForBusiness;
		}

		com.elroria.ggLog.GGLog.Log("before PuzzlerTrackingService " + userData, com.elroria.ggLog.LogMessageType.TRACKING);

		PuzzlerTrackingService.Track<UserData> (userData);
        com.elroria.ggLog.GGLog.Log("Facebook User Data", com.elroria.ggLog.LogMessageType.TRACKING);
    }

	/// <summary>
	/// Maps the minimum of an age range to a label, and a null range yields an empty string.
	/// Otherwise the argument must be a Dictionary&lt;string, object&gt; with a "min" entry holding
	/// a boxed long, because the unboxing cast needs that exact type. For example, min 21 gives
	/// "&gt;=21", min 18 gives "&gt;=18 AND &lt;21", and any other min, such as 13, gives "&lt;18".
	/// </summary>
	private string parseAgeRange(object range)
	{
		//{{"min",21}}
		if (range == null) 
		{
			return string.Empty;
		}

		Dictionary<string , object> ageRange = range as Dictionary<string , object>;

		long tempRange = (long)ageRange["min"];

		string ret = string.Empty;

		if (tempRange == 21) 
		{
			ret = ">=21";
		} 
		else if (tempRange == 18) 
		{
			ret = ">=18 AND <21";
		} 
		else 
		{
			ret = "<18";
		}

        return ret;
	}
}
