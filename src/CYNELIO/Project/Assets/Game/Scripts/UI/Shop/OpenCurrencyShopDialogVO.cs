/*
 * A request to open the currency shop, recording in ClickSourceId which UI action led there
 * through one of the SOURCE_* ids, and optionally carrying a further dialog request in Payload.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.signal.impl;

public class OpenCurrencyShopDialogVO
{
    /// <summary>
    /// Source ids run from 0 to 6 and are meant for ClickSourceId.
    /// </summary>
    public static int SOURCE_BUY_BOOSTER = 0;
    public static int SOURCE_BUY_FRIEND_GATE = 1;
    public static int SOURCE_BUY_MOVES = 2;
    public static int SOURCE_BUY_LIVES = 3;
    public static int SOURCE_HC_PANEL = 4;
    public static int SOURCE_OFFER = 5;
    public static int SOURCE_RECOMMEND_BOOSTER = 6;

    public int ClickSourceId;
    public OpenDialogVO Payload;

    public OpenCurrencyShopDialogVO(int clickSourceId)
    {
        ClickSourceId = clickSourceId;
    }

    /// <summary>
    /// Use this overload when another dialog request should travel with the shop; the one-argument
    /// form leaves Payload null.
    /// </summary>
    public OpenCurrencyShopDialogVO(int clickSourceId, OpenDialogVO payload)
    {
        ClickSourceId = clickSourceId;
        Payload = payload;
    }
}
