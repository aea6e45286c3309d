/*
 * Converts a lives purchase response into a BuyLivesResponseVo and hands it to the network
 * handler. OK reports "success" with the currency total from the response's currency flow. Each
 * listed error status reports "failure" with currency 0, and CUSTOM_ERROR also logs the reason. No
 * attachment data is produced.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buylives;

internal class BuyLivesResponseHandler : NetworkMessageHandler<BuyLivesResponse>
{
    public BuyLivesResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable attachment = new NetworkAttachable();
        // One value object is built per response, and each branch fills both Status and Currency
        // before passing it on, so every call to SetBuyLivesResponseData receives a complete
        // object.
        BuyLivesResponseVo responseVo = new BuyLivesResponseVo();

        Log("BuyLivesResponsHandler Status: " + MessageObject.Header.Status);
        // Statuses outside the five cases skip SetBuyLivesResponseData entirely.
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("BuyLivesResponsHandler is ok");
                responseVo.Status = "success";
                // The server's CurrencyFlow.Total is passed on as it is, while failure branches
                // report 0. A Currency of 0 therefore does not by itself mean failure; Status has
                // to be checked.
                responseVo.Currency = MessageObject.CurrencyFlow.Total;
                NetworkHandler.SetBuyLivesResponseData(responseVo);
                break;
            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("BuyLivesResponsHandler is general error");
                responseVo.Status = "failure";
                responseVo.Currency = 0;
                NetworkHandler.SetBuyLivesResponseData(responseVo);
                break;
            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                Log("BuyLivesResponsHandler is custom error");
                responseVo.Status = "failure";
                responseVo.Currency = 0;
                NetworkHandler.SetBuyLivesResponseData(responseVo);
                // The value object has already been delivered before the reason is logged.
                HandleCustomError(MessageObject.customError);
                break;
            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("BuyLivesResponsHandler invalid session id!");
                responseVo.Status = "failure";
                responseVo.Currency = 0;
                NetworkHandler.SetBuyLivesResponseData(responseVo);
                break;
            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("BuyLivesResponsHandler account banned!");
                responseVo.Status = "failure";
                responseVo.Currency = 0;
                NetworkHandler.SetBuyLivesResponseData(responseVo);
                break;
        }
        return attachment;
    }

    private void HandleCustomError(BuyLivesResponse.CustomError customError)
    {
        // Every custom error code is logged as an error here; only NOT_ENOUGH_CURRENCY gets an
        // extra line.
        LogError("BuyLivesResponsHandler custom error: " + customError);
        switch (customError)
        {
            case BuyLivesResponse.CustomError.NOT_ENOUGH_CURRENCY:
                Log("BuyLivesResponsHandler: NOT_ENOUGH_CURRENCY");
                break;
        }
    }
}
