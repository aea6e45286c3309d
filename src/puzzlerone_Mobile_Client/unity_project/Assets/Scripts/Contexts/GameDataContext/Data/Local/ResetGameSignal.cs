/*
 * Declares a signal that carries no arguments when dispatched.
 */
namespace Pz.Contexts.GameDataContext.Signals
{
    using strange.extensions.signal.impl;
    
    public class ResetGameSignal : Signal
	{
		public ResetGameSignal() : base()
        {
        }
    }
}
