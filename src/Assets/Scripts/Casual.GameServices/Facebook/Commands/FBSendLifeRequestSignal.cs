namespace Casual.GameServices.Facebook.Commands
{
    using System.Collections.Generic;
    using strange.extensions.signal.impl;

    /// <summary>
    /// A signal to say that Send Life within the facebook needs to be called
    /// </summary>
    public class FBSendLifeRequestSignal : Signal<List<string>>
    {
    }
}
