/// <summary>
/// The answer to BUY_LIVES: "success" or "failure" and the hard currency the player has after the purchase.
/// </summary>
public class BuyLivesResponseVo
{
    public string Status;

    public ulong Currency;
}
