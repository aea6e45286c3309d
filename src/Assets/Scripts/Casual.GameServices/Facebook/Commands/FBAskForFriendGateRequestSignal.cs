namespace Casual.GameServices.Facebook.Commands
{
    using System.Collections.Generic;
    using strange.extensions.signal.impl;

    /// <summary>
    /// A signal to say that the Friend Gate request within the facebook needs to be sent
    /// </summary>
	public class FBAskForFriendGateRequestSignal : Signal<List<string>>
	{
	}
}
