using strange.extensions.signal.impl;

public class ProfilingStartSignal : Signal
{
}
