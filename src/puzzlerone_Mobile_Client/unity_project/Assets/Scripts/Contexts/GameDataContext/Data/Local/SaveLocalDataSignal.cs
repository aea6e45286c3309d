/*
 * Declares a signal that carries no arguments when dispatched.
 */
namespace Pz.Contexts.GameDataContext.Signals
{
    using strange.extensions.signal.impl;
    
    public class SaveLocalDataSignal : Signal
	{
		public SaveLocalDataSignal() : base()
        {
        }
    }
}
