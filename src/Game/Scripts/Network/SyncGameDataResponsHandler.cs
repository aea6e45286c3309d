/*
 * Receives synced game data from the server. On OK it logs the hard currency and passes the whole
 * response to SetSyncGameData; the four error statuses are only logged. The returned attachment is
 * always empty, so the caller learns of the sync only through the network handler.
 * LinkPlatformResponseHandler requests SYNC_GAME_DATA after a link with a clean cache.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata;

internal class SyncGameDataResponsHandler : NetworkMessageHandler<SyncGameDataResponse>
{
    public SyncGameDataResponsHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable attachment = new NetworkAttachable();

        Log("SyncGameDataResponsHandler Status: " + MessageObject.Header.Status);
        // Statuses outside these cases leave local data untouched.
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("SyncGameDataResponsHandler is ok");
                Log("Money: " + MessageObject.HardCurrency);

                // The whole message is handed over, so the network handler reads whichever fields
                // it needs from it.
                NetworkHandler.SetSyncGameData(MessageObject);
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("SyncGameDataResponsHandler is general error");
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                LogError("SyncGameDataResponsHandler custom error");
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("SyncGameDataResponsHandler invalid session id!");
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("SyncGameDataResponsHandler account banned!");
                break;
        }
        return attachment;
    }
}
