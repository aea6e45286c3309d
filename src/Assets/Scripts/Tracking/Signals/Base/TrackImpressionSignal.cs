using strange.extensions.signal.impl;

public class TrackImpressionSignal : Signal
{
}
