using strange.extensions.signal.impl;

public class TrackBoardLoadingSignal : Signal<long, string>
{
}
