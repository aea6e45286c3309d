/*
 * Signal with one string argument. Each constructed instance overwrites the static Instance, so it
 * returns the newest instance, or null before any.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class TrackFirstInstanceSignal : Signal<string>
{
    private static TrackFirstInstanceSignal _instance;

    public TrackFirstInstanceSignal()
    {
        _instance = this;
    }

    public static TrackFirstInstanceSignal Instance 
    {
        get { return _instance; }
    }
}
