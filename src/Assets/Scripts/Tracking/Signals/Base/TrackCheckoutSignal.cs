/*
 * Signal with no arguments; dispatching notifies listeners without passing data.
 */
using strange.extensions.signal.impl;

public class TrackCheckoutSignal : Signal
{
}
