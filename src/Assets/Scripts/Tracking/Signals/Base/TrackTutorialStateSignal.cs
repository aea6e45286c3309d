/*
 * Signal passing a TrackTutorialStateVO to listeners when dispatched.
 */
using strange.extensions.signal.impl;

public class TrackTutorialStateSignal : Signal<TrackTutorialStateVO>
{
}
