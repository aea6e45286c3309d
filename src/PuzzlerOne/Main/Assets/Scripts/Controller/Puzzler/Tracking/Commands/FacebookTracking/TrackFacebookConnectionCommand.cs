/*
 * Builds one Facebook connection tracking event per run. An event object from the injected
 * tracking service is filled with the shared identity fields, a fixed connection state, the
 * player's level and Facebook identifiers. It is then passed back to the service's Track and
 * logged under the tracking log type.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackFacebookConnectionCommand : Command
{
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public ITrackingService PuzzlerTrackingService { get; set; }

	[Inject]
	public IFacebookUserModel FacebookUserModel { get; set; }

	[Inject]
	public TrackingGameDataModel TrackingGameDataModel { get; set; }

	public override void Execute()
	{
		var facebookConnection = PuzzlerTrackingService.GetEvent<FacebookConnection>();
		facebookConnection.EventId = 98;
		facebookConnection.PlayerId = TrackingSharedDataModel.PlayerId;
		facebookConnection.InstanceId = TrackingSharedDataModel.InstanceId;
		facebookConnection.NetworkId = TrackingSharedDataModel.NetworkId;
		facebookConnection.GameId = TrackingSharedDataModel.GameId;
		facebookConnection.ZoneId = TrackingSharedDataModel.ZoneId;
		facebookConnection.Timestamp = TrackingSharedDataModel.TimeStamp;
		facebookConnection.Facebook_connection_state = "CREATE_CONNECTION";
		// When UserInfoFacebookDataVo is null, both Facebook fields fall back to an empty string,
		// so the event is still tracked without Facebook data.
		facebookConnection.Facebook_business_token = FacebookUserModel.UserInfoFacebookDataVo != null ? FacebookUserModel.UserInfoFacebookDataVo.tokenForBusiness : string.Empty;
		facebookConnection.User_external_id = FacebookUserModel.UserInfoFacebookDataVo != null ? FacebookUserModel.UserInfoFacebookDataVo.FacebookUserId : string.Empty;
		facebookConnection.Game_level = TrackingGameDataModel.PlayerLevel;

		PuzzlerTrackingService.Track<FacebookConnection> (facebookConnection);
        com.elroria.ggLog.GGLog.Log("Facebook Connection", com.elroria.ggLog.LogMessageType.TRACKING);
	}
}
