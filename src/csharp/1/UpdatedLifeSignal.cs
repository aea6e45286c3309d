using strange.extensions.signal.impl;

/// <summary>
/// The lives changed or their regeneration ticked: payload = seconds until the next life
/// </summary>
public class UpdatedLifeSignal : Signal<int>
{
}
