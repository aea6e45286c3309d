using strange.extensions.signal.impl;

public class TrackStartupLoadingSignal : Signal<long>
{
}
