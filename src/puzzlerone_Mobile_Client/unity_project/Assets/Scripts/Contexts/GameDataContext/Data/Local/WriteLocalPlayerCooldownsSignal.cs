namespace Pz.Contexts.GameDataContext.Signals
{
	using strange.extensions.signal.impl;

	public class WriteLocalPlayerCooldownsSignal : Signal
	{
		/// <summary>
		/// Carries no payload; the constructor only calls the base.
		/// </summary>
		public WriteLocalPlayerCooldownsSignal() : base()
        {
        }
    }
}
