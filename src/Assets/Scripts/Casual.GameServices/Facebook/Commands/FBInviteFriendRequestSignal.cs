namespace Casual.GameServices.Facebook.Commands
{
	using strange.extensions.signal.impl;

	/// <summary>
	/// A signal to say that the invite within the facebook needs to be called
	/// </summary>
	public class FBInviteFriendRequestSignal : Signal<FBInviteFriendRequestVO>
	{
	}
}
