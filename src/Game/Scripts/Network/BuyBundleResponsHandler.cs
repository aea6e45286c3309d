/*
 * Turns a decoded bundle purchase response into a result for the network handler. ProcessMessage
 * reads the header status and passes "success" for OK, or "failure" for the four error statuses,
 * to SetBuyBundleResponseData. For CUSTOM_ERROR it also logs the specific reason through
 * HandleCustomError. The returned attachment is always empty.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybundle;

internal class BuyBundleResponsHandler : NetworkMessageHandler<BuyBundleResponse>
{
    public BuyBundleResponsHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable attachment = new NetworkAttachable();

        GGLog.Log("BuyBundleResponsHandler Status: " + MessageObject.Header.Status, LogMessageType.NETWORK);
        // Only the five listed statuses report a result. Any other status leaves
        // SetBuyBundleResponseData uncalled, so nothing is reported for that response.
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("BuyBundleResponsHandler is ok");

                NetworkHandler.SetBuyBundleResponseData("success");
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("BuyBundleResponsHandler is general error");
                NetworkHandler.SetBuyBundleResponseData("failure");
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                Log("BuyBundleResponsHandler is custom error");
                NetworkHandler.SetBuyBundleResponseData("failure");
                // The failure result is set before the reason is logged, so the outcome does not
                // depend on whether the custom error code is recognised.
                HandleCustomError(MessageObject.customError);
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("BuyBundleResponsHandler invalid session id!");
                NetworkHandler.SetBuyBundleResponseData("failure");
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("BuyBundleResponsHandler account banned!");
                NetworkHandler.SetBuyBundleResponseData("failure");
                break;
        }
        return attachment;
    }

    private void HandleCustomError(BuyBundleResponse.CustomError customError)
    {
        Log("BuyBundleResponsHandler: ");
        // Codes other than the three listed only produce the bare prefix line above.
        switch (customError)
        {
            case BuyBundleResponse.CustomError.INVALID_ID:
                LogError("BuyBundleResponsHandler: Invalid ID");
                break;
            case BuyBundleResponse.CustomError.NOT_BUYABLE:
                LogError("BuyBundleResponsHandler: NOT_BUYABLE");
                break;
            case BuyBundleResponse.CustomError.NOT_ENOUGH_CURRENCY:
                LogError("BuyBundleResponsHandler: NOT_ENOUGH_CURRENCY");
                break;
        }
    }
}
