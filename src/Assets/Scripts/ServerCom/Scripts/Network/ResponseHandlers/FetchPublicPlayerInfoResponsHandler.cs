/*
 * Handles the public-player-info reply. On OK it passes the other players' data from the reply to
 * SetOtherPlayersData, and for the four listed error statuses it only logs. It always returns a
 * new, empty package, and a status outside the five cases produces no further log.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo;
using Com.Elroria.Echaplatformserver.Protobuf.Common;

class FetchPublicPlayerInfoResponsHandler : NetworkMessageHandler<FetchPublicPlayerInfoResponse>
{
    public FetchPublicPlayerInfoResponsHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable package = new NetworkAttachable();

        // The status value itself is not appended to this message.
        Log("FetchPublicPlayerInfoResponsHandler Status: ");
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK: // 0
                {
                    Log("FetchPublicPlayerInfoResponsHandler is ok");
                    // PlayerData must be present on an OK reply, since it is dereferenced without
                    // a check.
                    NetworkHandler.SetOtherPlayersData(MessageObject.PlayerData.OtherPlayers);
                    break;
                }
            case ResponseHeader.GeneralStatus.GENERAL_ERROR: // 1
                {
                    LogError("FetchPublicPlayerInfoResponsHandler is general error");
                    break;
                }
            case ResponseHeader.GeneralStatus.CUSTOM_ERROR: // 2
                {
                    Log("FetchPublicPlayerInfoResponsHandler is custom error");
                    HandleCustomError(MessageObject.customError);
                    break;
                }
            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID: // 3
                {
                    LogError("FetchPublicPlayerInfoResponsHandler invalid session id!");
                    break;
                }
            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED: // 4
                {
                    LogError("FetchPublicPlayerInfoResponsHandler account banned!");
                    break;
                }
        }
        return package;
    }

    /// <summary>
    /// Logs the custom error code. PLATFORM_NOT_SUPPORTED has its own case but takes no action, so
    /// every code ends after the log line.
    /// </summary>
    private void HandleCustomError(FetchPublicPlayerInfoResponse.CustomError customError)
    {
        LogError("FetchPublicPlayerInfoResponse: " + customError);
        switch (customError)
        {
            case FetchPublicPlayerInfoResponse.CustomError.PLATFORM_NOT_SUPPORTED:
                {
                   break;
                }
        }
    }
}
