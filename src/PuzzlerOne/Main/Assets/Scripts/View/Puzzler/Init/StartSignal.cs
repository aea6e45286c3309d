/*
 * Argument-free StrangeIoC signal; dispatching it passes no payload to its listeners.
 */
using strange.extensions.signal.impl;

public class StartSignal : Signal
{
	public StartSignal()
	{}
}
