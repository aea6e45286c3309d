using strange.extensions.signal.impl;

namespace Casual.GameServices.Facebook.Commands
{
	/// <summary>
	/// This signal is fired when a facebook custom event request posting is made
	/// </summary>
    public class FBShareStoryRequestSignal : Signal<FBShareStoryRequestVO>{}
}
