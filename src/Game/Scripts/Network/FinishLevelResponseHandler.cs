/*
 * Handles a PushGameStateResponse by logging its header status, with the error statuses logged as
 * errors. Nothing is stored, and ProcessMessage returns null, so no attachment reaches the caller.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Pushgamestate;

internal class FinishLevelResponseHandler : NetworkMessageHandler<PushGameStateResponse>
{
    public FinishLevelResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        Log("FinishLevelResponseCommand: " + MessageObject.Header.Status);
        switch (MessageObject.Header.Status)
        {
            // OK needs no action beyond the status log above. CUSTOM_ERROR and any other status
            // pass through the switch untouched.
            case ResponseHeader.GeneralStatus.OK:
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("Finish level invalid session");
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("Finish level general error");
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("Finish level account banned");
                break;
        }
        return null;
    }
}
