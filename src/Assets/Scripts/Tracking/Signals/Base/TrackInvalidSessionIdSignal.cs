using strange.extensions.signal.impl;

public class TrackInvalidSessionIdSignal : Signal
{
}
