/*
 * Turns a booster purchase reply into a BuyBoosterResponseVo and reports it through
 * SetBuyBoosterResponseData for each of the five listed statuses. On OK the value carries
 * "success", the owned boosters and the total from the reply's currency flow. On every listed
 * failure it carries "failure" and a currency of 0. A custom error is reported first and then
 * logged in detail by HandleCustomError. Statuses outside the five are not reported at all, and
 * the returned package is always empty.
 */
using Assets.ServerCom.Scripts.Network;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybooster;
using SilentOrbit.ProtocolBuffers;

class BuyBoosterResponseHandler : NetworkMessageHandler<BuyBoosterResponse>
{
    public BuyBoosterResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable package = new NetworkAttachable();

        // One value object is built per reply, and Boosters is filled only on the OK path.
        BuyBoosterResponseVo vo = new BuyBoosterResponseVo();
        GGLog.Log("BuyBoosterResponse Status: " + MessageObject.Header.Status, LogMessageType.NETWORK);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK: // 0
                {
                    Log("BuyBoosterResponseHandler is ok");
                    vo.Status = "success";
                    vo.Boosters = MessageObject.OwnedBoosters;
                    // Reading CurrencyFlow.Total requires the OK reply to carry a currency flow,
                    // since it is dereferenced without a check.
                    vo.Currency = MessageObject.CurrencyFlow.Total;
                    NetworkHandler.SetBuyBoosterResponseData(vo);
                    break;
                }
            case ResponseHeader.GeneralStatus.GENERAL_ERROR: // 1
                {
                    LogError("BuyBoosterResponseHandler is general error");
                    vo.Status = "failure";
                    vo.Currency = 0;
                    NetworkHandler.SetBuyBoosterResponseData(vo);
                    break;
                }
            case ResponseHeader.GeneralStatus.CUSTOM_ERROR: // 2
                {
                    Log("BuyBoosterResponseHandler is custom error");
                    vo.Status = "failure";
                    vo.Currency = 0;
                    NetworkHandler.SetBuyBoosterResponseData(vo);
                    // The failure value has already been delivered, so this call adds only
                    // logging.
                    HandleCustomError(MessageObject.customError);
                    break;
                }
            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID: // 3
                {
                    LogError("BuyBoosterResponseHandler invalid session id!");
                    vo.Status = "failure";
                    vo.Currency = 0;
                    NetworkHandler.SetBuyBoosterResponseData(vo);
                    break;
                }
            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED: // 4
                {
                    LogError("BuyBoosterResponseHandler account banned!");
                    vo.Status = "failure";
                    vo.Currency = 0;
                    NetworkHandler.SetBuyBoosterResponseData(vo);
                    break;
                }
        }

        return package;
    }

    /// <summary>
    /// Only logs: it always logs the raw custom error, and adds an extra line for
    /// NOT_ENOUGH_CURRENCY. Other codes get the first line only.
    /// </summary>
    private void HandleCustomError(BuyBoosterResponse.CustomError customError)
    {
        LogError("BuyBoosterResponseHandler custom error: " + customError);
        switch (customError)
        {
            case BuyBoosterResponse.CustomError.NOT_ENOUGH_CURRENCY:
                Log("BuyBoosterResponseHandler: NOT_ENOUGH_CURRENCY");
                break;
        }
    }
}
