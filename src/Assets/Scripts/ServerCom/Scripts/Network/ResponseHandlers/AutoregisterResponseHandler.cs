/*
 * Handles the auto-register reply. On OK it stores the returned session id and then requests
 * LINK_PLATFORM, while a general or custom error is only logged. Other statuses match no case, and
 * the method always returns null instead of a package.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Autoregister;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

class AutoregisterResponseHandler : NetworkMessageHandler<AutoregisterResponse>
{
    public AutoregisterResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        GGLog.Log("AutoRegisterStatus: " + MessageObject.Header.Status, LogMessageType.NETWORK);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK: // 0
                {
                    Log("AutoRegister is ok");
                    // The session id is stored before the link request is issued, so that request
                    // is built with the new session in place. LinkPlatformRequester does not read
                    // its package argument.
                    SaveSessionId();
                    NetworkHandler.Request(CoreCommands.LINK_PLATFORM, null);
                    break;
                }
            case ResponseHeader.GeneralStatus.GENERAL_ERROR: // 1
                {
                    LogError("AutoRegister general error");
                    break;
                }
            case ResponseHeader.GeneralStatus.CUSTOM_ERROR: // 2
                {
                    LogError("AutoRegister custom error");
                    break;
                }
        }
        return null;
    }

    private void SaveSessionId()
    {
        Log("SessionId " + MessageObject.SessionId);
        // A null session id leaves the session's previous id in place.
        if (MessageObject.SessionId != null)
        {
            NetworkHandler.Session.SessionId = MessageObject.SessionId;
        }
    }
}
