/*
 * Signal passing a TrackOpenGraphStoryVO to listeners when dispatched.
 */
using strange.extensions.signal.impl;

public class TrackOpenGraphStorySignal : Signal<TrackOpenGraphStoryVO>
{
}
