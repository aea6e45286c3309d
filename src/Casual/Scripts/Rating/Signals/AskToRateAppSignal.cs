/*
 * Signal that carries a single int to its listeners.
 */
using strange.extensions.signal.impl;

public class AskToRateAppSignal : Signal<int>
{
}
