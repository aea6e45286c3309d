/// <summary>
/// Tracks an uncaught exception as event 55, copying the stack trace and exception name from the
/// injected UncaughtExceptionEventVo.
/// </summary>
public class TrackUncaughtExceptionCommand : BaseSplunkTrackingCommand<UncaughtExceptionEvent>
{
	[Inject]
	public UncaughtExceptionEventVo UncaughtExceptionVo { get; set; }

	public override void Populate(UncaughtExceptionEvent exceptionEvent)
	{
		base.Populate(exceptionEvent);
		exceptionEvent.EventId = 55;
		exceptionEvent.StackTrace = UncaughtExceptionVo.StackTrace;
		exceptionEvent.ExceptionName = UncaughtExceptionVo.ExceptionName;
	}

	public override UncaughtExceptionEvent Create()
	{
		return new UncaughtExceptionEvent();
	}
}
