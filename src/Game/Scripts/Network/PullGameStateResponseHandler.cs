/*
 * Applies a pulled game state from the server. On OK the response's game state goes to
 * SetRemoteGameState. Invalid session, general error and banned statuses are only logged, and any
 * other status is ignored. The handler returns null, so it produces no attachment.
 * LinkPlatformResponseHandler requests PULL_GAME_STATE after a link with a clean cache.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Pullgamestate;

internal class PullGameStateResponseHandler : NetworkMessageHandler<PullGameStateResponse>
{
    public PullGameStateResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        Log("PullGameStateResponseCommand: " + MessageObject.Header.Status);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                UpdateGameState();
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

    private void UpdateGameState()
    {
        // No merging happens here; the state is handed over exactly as it was received.
        NetworkHandler.SetRemoteGameState(MessageObject.GameState);
    }
}
