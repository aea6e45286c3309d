using strange.extensions.signal.impl;

/// <summary>
/// The player's hard currency changed: the panels show IPlayerDataModel.hardcurrency again
/// </summary>
public class UpdateHardCurrencySignal : Signal
{
}
