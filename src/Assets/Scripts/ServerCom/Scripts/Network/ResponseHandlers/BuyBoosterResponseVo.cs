using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;

/// <summary>
/// The answer to BUY_BOOSTER: "success" or "failure", the hard currency after the purchase and the boosters the player owns.
/// </summary>
public class BuyBoosterResponseVo
{
    public string Status;

    public ulong Currency;

    public List<Booster> Boosters;
}
