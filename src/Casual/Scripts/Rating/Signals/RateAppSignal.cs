using strange.extensions.signal.impl;

/// <summary>
/// The player rated the app with the given number of stars.
/// </summary>
public class RateAppSignal : Signal<int>
{
}
