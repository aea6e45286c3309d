namespace Casual.GameServices.Facebook.Commands
{    
    using strange.extensions.signal.impl;
    

    /// <summary>
    /// A signal to say that Send Life Result within facebook executed 
    /// </summary>
    public class FBSendLifeResultSignal : Signal
    {
    }
}
