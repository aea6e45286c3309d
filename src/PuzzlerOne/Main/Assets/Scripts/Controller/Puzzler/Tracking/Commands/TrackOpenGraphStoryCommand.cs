/*
 * Reports an Open Graph story. Identity ids and timestamp come from the shared tracking model.
 * Level, Facebook id, story state, and action and object names come from the injected story value
 * object. The event is then tracked and logged.
 */
using Elroria.Core.Tracking;
using strange.extensions.command.impl;

public class TrackOpenGraphStoryCommand : Command
{
    [Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

    [Inject]
    public ITrackingService PuzzlerTrackingService { get; set; }

	/// <summary>
	/// Must be set when Execute runs, because all five story fields are read from it without a null
	/// check.
	/// </summary>
	[Inject]
	public TrackOpenGraphStoryVO OpenGraphStoryVo { get; set; }

    public override void Execute()
    {
		var openGraphStory = PuzzlerTrackingService.GetEvent<OpenGraphStory>();
		openGraphStory.EventId = 126;
        openGraphStory.PlayerId = TrackingSharedDataModel.PlayerId;
        openGraphStory.InstanceId = TrackingSharedDataModel.InstanceId;
        openGraphStory.NetworkId = TrackingSharedDataModel.NetworkId;
        openGraphStory.GameId = TrackingSharedDataModel.GameId;
        openGraphStory.ZoneId = TrackingSharedDataModel.ZoneId;
        openGraphStory.Game_level = OpenGraphStoryVo.GameLevel;
        openGraphStory.Facebook_id = OpenGraphStoryVo.FacebookId;
        openGraphStory.Open_graph_story_state_id = OpenGraphStoryVo.StateId;
        openGraphStory.Open_graph_action_name = OpenGraphStoryVo.ActionName;
        openGraphStory.Open_graph_object_name = OpenGraphStoryVo.ObjectName;
        openGraphStory.Timestamp = TrackingSharedDataModel.TimeStamp;

        PuzzlerTrackingService.Track<OpenGraphStory>(openGraphStory);
        com.elroria.ggLog.GGLog.Log("Open Graph Story", com.elroria.ggLog.LogMessageType.TRACKING);
    }
}
