/*
 * Signal passing a single int value to listeners on dispatch.
 */
using strange.extensions.signal.impl;

public class TrackPushNotificationSentSignal : Signal<int>
{
}
