/*
 * Signal with no payload; dispatching it only announces that a map refresh is wanted.
 */
using strange.extensions.signal.impl;

public class RefreshMapSignal : Signal
{

}
