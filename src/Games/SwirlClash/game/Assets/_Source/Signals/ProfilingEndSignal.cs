using strange.extensions.signal.impl;

public class ProfilingEndSignal : Signal
{
}
