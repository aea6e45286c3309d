/*
 * Signal passing a TrackBoardStartEventVO to listeners when dispatched.
 */
using strange.extensions.signal.impl;

public class TrackBoardStateStartEventSignal : Signal<TrackBoardStartEventVO>
{
}
