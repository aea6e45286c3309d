using strange.extensions.signal.impl;

/// <summary>
/// The player wants more hard currency: opens the hard-currency shop (BuyHardCurrencyCommand)
/// </summary>
public class BuyHardCurrencySignal : Signal
{
}
