/*
 * Signal passing a TrackFacebookInvitationVO to listeners when dispatched.
 */
using strange.extensions.signal.impl;

public class TrackFacebookInvitationSignal : Signal<TrackFacebookInvitationVO>
{
}
