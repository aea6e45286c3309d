/*
 * Continues the connection sequence after the client version check. OK, and also CUSTOM_ERROR, go
 * on to AutoRegister, which either registers a new account or links the existing session. A
 * general error instead attaches an incorrect-version flag and stops there. Custom errors are
 * logged, and UPDATE_MANDATORY adds a flag to the same attachment, so the attachment is kept in a
 * field that HandleCustomError can reach.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Linkplatform;
using Com.Elroria.Echaplatformserver.Protobuf.Versioncheck;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

internal class VersionCheckResponseHandler : NetworkMessageHandler<VersionCheckResponse>
{
    /// <summary>
    /// A new attachment is created in each ProcessMessage call, before HandleCustomError can add to
    /// it.
    /// </summary>
    private NetworkAttachable _attachment;

    public VersionCheckResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        _attachment = new NetworkAttachable();
        GGLog.Log("VersionCheck: " + MessageObject.Header.Status, LogMessageType.NETWORK);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                GGLog.Log("VersionCheck is ok", LogMessageType.NETWORK);
                AutoRegister();
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                Log("VersionCheck had a general error");
                _attachment.Add(NetworkAttachments.Error_IncorrectVersion, true);
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                Log("VersionCheck had a custom error");
                // The custom error is handled before AutoRegister, so an outdated client still
                // goes on to register or link.
                HandleCustomError(MessageObject.customError);
                AutoRegister();
                break;
        }
        return _attachment;
    }

    private void AutoRegister()
    {
        Log("sessionId " + (string.IsNullOrEmpty(NetworkHandler.Session.SessionId) ? "empty" : "set"));
        // Auto-registration needs both an empty session id and a clean cache. For example, an
        // empty session id with cached messages pending goes to LINK_PLATFORM, where
        // LinkPlatformResponseHandler then logs that it cannot send the cache.
        if (string.IsNullOrEmpty(NetworkHandler.Session.SessionId) &&
            NetworkHandler.IsCacheClean)
        {
            // The connection state is set before the request is sent.
            NetworkHandler.Session.ConnectionState = ConnectionState.REGISTERED;
            NetworkHandler.Request(CoreCommands.AUTOREGISTER);
        }
        else
        {
            NetworkHandler.Session.ConnectionState = ConnectionState.REGULAR;
            NetworkHandler.Request(CoreCommands.LINK_PLATFORM);
        }
    }
    
    /// <summary>
    /// Returns true for the three recognised codes and false otherwise; ProcessMessage does not
    /// read the result.
    /// </summary>
    private bool HandleCustomError(VersionCheckResponse.CustomError customError)
    {
        switch (customError)
        {
            case VersionCheckResponse.CustomError.OUTDATED:
                Log("VersionCheckResponseMsg.CustomError.OUTDATED");
                return true;

            case VersionCheckResponse.CustomError.SERVER_OUTDATED:
                Log("VersionCheckResponseMsg.CustomError.SERVER_OUTDATED");
                return true;

            case VersionCheckResponse.CustomError.UPDATE_MANDATORY:
                _attachment.Add(NetworkAttachments.VersionCheckUpdateMandatory, true);
                Log("VersionCheckResponseMsg.CustomError.UPDATE_MANDATORY");
                return true;

            default:
                return false;
        }
    }
}
