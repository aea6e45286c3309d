namespace Casual.GameServices.Facebook.Commands
{
	using System.Collections.Generic;
	using strange.extensions.signal.impl;

	/// <summary>
	/// A signal to say that the request for life within the facebook needs to be sent
	/// </summary>
	public class FBAskForLifeRequestSignal : Signal<List<string>>
	{
	}
}
