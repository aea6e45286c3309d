/*
 * A startup command that obtains the tracking, Nanigans and TUNE services, binds each one across
 * contexts so other contexts can inject the same instances, and initialises TUNE. It also
 * increments a session counter kept in preferences.
 */
using strange.extensions.context.api;
using Elroria.Tracking;
using Elroria.Core;
using Core.Nanigans;
using com.elroria.ggLog;
using com.elroria.puzzlerone.common.preferences;
using Core;

public class PuzzlerTrackingConfigCommand : BaseStartupCommand
{
	private ITrackingService _trackingService;
	private INanigansService _nanigansService;
	private TuneService _tuneService;

	[Inject]
	public ISessionModel SessionModel { get; set; }
	[Inject]
	public TrackingSharedDataModel TrackingSharedDataModel { get; set; }

	public override void Execute()
	{
		// The name is set before base.Execute runs, so the base startup command sees it.
		base.Name = "PuzzlerTrackingConfigCommand";
		
		base.Execute();

		_trackingService = Modularity.GetService<ITrackingService>();
		_nanigansService = Modularity.GetService<INanigansService>();
		_tuneService = TuneService.GetInstance();
		
		// CrossContext bindings make these exact instances available to every context, not only
		// the one running this command.
		injectionBinder.Bind<ITrackingService>().To(_trackingService).CrossContext();
		injectionBinder.Bind<INanigansService>().To(_nanigansService).CrossContext();
		injectionBinder.Bind<TuneService>().To(_tuneService).CrossContext();

		SetupNanigans();
		// TUNE is initialised only after its instance has been bound.
		SetupTUNE();

		// The stored count is read before being incremented. On a first launch the session model
		// gets 0 and 1 is stored for the next launch.
		SessionModel.SessionCount = Preferences.GetInt(PreferenceKey.SessionCount.ToString(), 0);
		Preferences.SetInt(PreferenceKey.SessionCount.ToString(), SessionModel.SessionCount + 1);
	}

	protected void SetupTUNE()
	{
		_tuneService.Init();
	}

	protected void SetupNanigans()
	{
		GGLog.Log("Setup Nanigans", LogMessageType.TRACKING);
	}
}
