using strange.extensions.signal.impl;

public class TrackMapLoadingSignal : Signal<long>
{
}
