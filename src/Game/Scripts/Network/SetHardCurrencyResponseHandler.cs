/*
 * Handles the response to setting hard currency. It only logs the header status, with invalid
 * session, general error and banned logged as errors. No balance is read from the message, and the
 * handler returns null.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Sethardcurrency;

internal class SetHardCurrencyResponseHandler : NetworkMessageHandler<SetHardCurrencyResponse>
{
    public SetHardCurrencyResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        Log("SetHardCurrencyResponse: " + MessageObject.Header.Status);
        // CUSTOM_ERROR and any other status pass through with just the log line above.
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("PullGameState Invalid Session Id");
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("PullGameState general error");
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("PullGameState account banned error");
                break;
        }
        return null;
    }
}
