using Core.Net;
using strange.extensions.signal.impl;

public class TrackNetworkConnectionErrorSignal : Signal<ConnectionError, string>
{
}
