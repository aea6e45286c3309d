using strange.extensions.signal.impl;

public class TrackFacebookInteractionSignal : Signal<int>
{
}
