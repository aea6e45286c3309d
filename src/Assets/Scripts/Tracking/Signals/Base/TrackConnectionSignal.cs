/*
 * Signal with no arguments; dispatching notifies listeners without passing data.
 */
using UnityEngine;
using strange.extensions.signal.impl;

public class TrackConnectionSignal : Signal
{
}
