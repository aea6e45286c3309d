/*
 * Applies the server's answer to a batch of messages sent from the local cache. On OK it stores
 * the new session id, clears the cache and applies the remote game state if one came back. A
 * general error also clears the cache, while PLAYER_CHEATED leaves it untouched.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;

internal class OfflineBatchReponseHandler : NetworkMessageHandler<OfflineBatchResponse>
{
    public OfflineBatchReponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        Log("Process OfflineBatch");
        switch (MessageObject.ResponseState)
        {
            case OfflineBatchResponse.State.OK:
                Log("OfflineBatch is ok");

                // The new id is stored before the cache is cleared and the state applied, so later
                // requests use it.
                NetworkHandler.Session.SessionId = MessageObject.SessionId;
                Log("OfflineBatch SessionID: ");

                NetworkHandler.ClearCache();
                if (MessageObject.RemoteGameState != null)
                {
                    NetworkHandler.SetRemoteGameState(MessageObject.RemoteGameState);
                }
                break;
            case OfflineBatchResponse.State.GENERAL_ERROR:
                LogError("OfflineBatch is general error");
                // The cached batch is discarded here rather than kept for another attempt.
                NetworkHandler.ClearCache();
                break;
            case OfflineBatchResponse.State.PLAYER_CHEATED:
                LogError("OfflineBatch Player Cheated");
                break;
        }

        return null;
    }
}
