using strange.extensions.signal.impl;

public class TrackVersionCheckErrorSignal : Signal<EVersionCheckEvent, string>
{
}
