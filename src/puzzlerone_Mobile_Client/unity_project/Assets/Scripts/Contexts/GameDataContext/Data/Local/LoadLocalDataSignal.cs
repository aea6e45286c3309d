/*
 * Declares a signal that carries no arguments when dispatched.
 */
namespace Pz.Contexts.GameDataContext.Signals
{
    using strange.extensions.signal.impl;
    using UnityEngine;
    
    public class LoadLocalDataSignal : Signal
    {
        public LoadLocalDataSignal()
        {
        }
    }
}
