/*
 * Signal passing a SessionType value to listeners on each dispatch.
 */
using Elroria.Core.Tracking;

using strange.extensions.signal.impl;

public class TrackMobileDeviceInformationSignal : Signal<SessionType>
{
}
