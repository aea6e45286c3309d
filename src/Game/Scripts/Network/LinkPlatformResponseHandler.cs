/*
 * Handles the reply to a platform link and decides what the client does next. On OK it either
 * sends the messages cached earlier or, when the cache is clean, requests game data, game state,
 * test case info and cross-promotion info, then attaches the player credentials. An invalid
 * session clears the stored session id and requests auto-registration. General and custom errors
 * attach a connection-error flag. VersionCheckResponseHandler issues the LINK_PLATFORM request
 * that leads here.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Linkplatform;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;

internal class LinkPlatformResponseHandler : NetworkMessageHandler<LinkPlatformResponse>
{
    public LinkPlatformResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable attachment = new NetworkAttachable();

        Log("LinkPlatform Status: " + MessageObject.Header.Status);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("LinkPlatform is ok");
                // Follow-up requests are sent before the credentials are added to the attachment.
                HandleNormalConnection();
                attachment.Add(NetworkAttachments.PelsaliaPlayerCredentials, MessageObject.PlayerData.PelsaliaPlayerCredentials);
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("LinkPlatform general error");
                attachment.Add(NetworkAttachments.Error_NetworkConnectionError, true);
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                Log("LinkPlatform is custom error");
                attachment.Add(NetworkAttachments.Error_NetworkConnectionError, true);
                HandleCustomError(MessageObject.customError);
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("LinkPlatform invalid session id!");
                attachment.Add(NetworkAttachments.Error_InvalidSessionID, true);
                // The session id is cleared before AUTOREGISTER is requested, so the new
                // registration starts without the rejected id.
                NetworkHandler.Session.SessionId = string.Empty;

                NetworkHandler.Request(CoreCommands.AUTOREGISTER);
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                // A ban adds nothing to the attachment, so the caller gets an empty attachment
                // rather than an error flag.
                LogError("LinkPlatform account banned!");
                break;
        }
        return attachment;
    }

    private void HandleNormalConnection()
    {
        // Cached messages take priority. While the cache is not clean, the four requests below are
        // not sent for this response.
        if(!NetworkHandler.IsCacheClean)
        {
            if(!string.IsNullOrEmpty(NetworkHandler.Session.SessionId))
            {
                NetworkHandler.SendCachedMessages();
            }
            else
            {
                // In this case the cached messages stay where they are, since nothing here sends
                // or clears them.
                LogError("LinkPlatform session Id is empty unable to send cache messages");
            }
        }
        else
        {
            // These four requests are issued in this order each time a link succeeds with a clean
            // cache.
            NetworkHandler.Request(GameCommands.SYNC_GAME_DATA);
            NetworkHandler.Request(CoreCommands.PULL_GAME_STATE);
            NetworkHandler.Request(CoreCommands.PLAYER_TEST_CASE_INFO);
            NetworkHandler.Request(CoreCommands.XPROMO_INFO);
        }
    }

    private void HandleCustomError(LinkPlatformResponse.CustomError customError)
    {
        LogError("LinkPlatform error " + customError.ToString());
        // All three known codes are only logged above, and none of them triggers further handling.
        switch (customError)
        {
            case LinkPlatformResponse.CustomError.BAD_PLATFORM_USER_ID:
                break;
            case LinkPlatformResponse.CustomError.PLATFORM_NOT_SUPPORTED:
                break;
            case LinkPlatformResponse.CustomError.INVALID_APP_ID:
                break;
        }
    }
}
