using strange.extensions.signal.impl;

public class TrackNetworkHandlerErrorSignal : Signal<string>
{
}
