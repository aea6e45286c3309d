/*
 * Signal passing a single int value to listeners on dispatch.
 */
using strange.extensions.signal.impl;

public class TrackPushNotificationOpenSignal : Signal<int>
{
}
