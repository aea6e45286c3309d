/*
 * Base for the tracking commands. Execute asks the subclass to Create an event, fills it through
 * Populate, then hands it to SplunkService.Track. Populate stamps the shared fields from the
 * injected player, session and device models and adds the active split runs. Subclasses override
 * Populate, call the base first, then set their own EventId and extra fields.
 */
using Facebook.Unity;
using strange.extensions.command.impl;
using UnityEngine;

public abstract class BaseSplunkTrackingCommand<T> : Command where T : BaseSplunkEvent
{
	[Inject]
	public ISplunkService SplunkService { get; set; }

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	[Inject]
	public SplitrunManager SplitrunManager { get; set; }

	public virtual void Populate(T baseEvent)
	{
		baseEvent.GameId = SplunkTrackingConstants.GameId;
		baseEvent.SourceStore = SplunkTrackingConstants.SourceStore;
		// Zeroed here as defaults, because subclasses set their own ids only after calling base.
		baseEvent.EventId = 0;
		baseEvent.EventType = 0;
		baseEvent.SessionId = TrackingSharedDataModel.SessionId;
		baseEvent.PlayerId = PlayerDataModel.PelsaliaPlayerCredentials.PlayerId.ToString();
		// Facebook user id when a Facebook access token exists, otherwise an empty string.
		baseEvent.ExternalPlayerId = AccessToken.CurrentAccessToken != null ? AccessToken.CurrentAccessToken.UserId : string.Empty;
		baseEvent.TimeStamp = TimeStampUtil.GetCurrentTime(0);
		baseEvent.Environment = "p";
		baseEvent.BuildNumber = Application.version;
		baseEvent.DeviceModel = TrackingSharedDataModel.DeviceId;
		baseEvent.HeapSize = TrackingSharedDataModel.DavlikHeapSize;
		baseEvent.DeviceType = TrackingSharedDataModel.DeviceType;
		baseEvent.OperatingSystem = TrackingSharedDataModel.Os;
		baseEvent.ConnectionType = TrackingSharedDataModel.ConnectionTypeId;
		baseEvent.IsOnline = TrackingSharedDataModel.IsOnline;
		baseEvent.Language = TrackingSharedDataModel.Language;

		var splitruns = SplitrunManager.GetAllSplitruns();
		// Joins split run names with a comma and space and leaves no trailing separator, so a list
		// of a and b gives "a, b"; an empty list gives NONE.
		if (splitruns.Count <= 0)
		{
			baseEvent.ActiveSplitruns = "NONE";
		}
		else
		{
			for (var i = 0; i < splitruns.Count; i++)
			{
				baseEvent.ActiveSplitruns += splitruns[i] + (i < splitruns.Count - 1 ? ", " : string.Empty);
			}
		}
	}

	public override void Execute()
	{
		// Populate must run before Track so that the event is fully stamped when it is sent.
		var eventVo = Create();
		Populate(eventVo);
		SplunkService.Track(eventVo);
	}

	public abstract T Create();
}
