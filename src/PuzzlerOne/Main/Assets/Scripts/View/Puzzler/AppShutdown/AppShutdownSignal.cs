/*
 * Argument-free StrangeIoC signal; dispatching it passes no payload to listeners.
 */
using strange.extensions.signal.impl;

public class AppShutdownSignal : Signal
{
    public AppShutdownSignal()
    {}
}
