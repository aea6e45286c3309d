using strange.extensions.signal.impl;

/// <summary>
/// The player wants lives: opens the get-lives dialog (BuyLivesCommand)
/// </summary>
public class BuyLivesSignal : Signal
{
}
