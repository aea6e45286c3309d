using strange.extensions.signal.impl;

/// <summary>
/// The shop's payment packages arrived (IShopHandler): an open shop dialog lists them
/// </summary>
public class UpdateShopViewSignal : Signal
{
}
