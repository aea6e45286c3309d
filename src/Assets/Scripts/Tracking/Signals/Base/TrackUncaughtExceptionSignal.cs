using strange.extensions.signal.impl;

public class TrackUncaughtExceptionSignal : Signal<UncaughtExceptionEventVo>
{
}
