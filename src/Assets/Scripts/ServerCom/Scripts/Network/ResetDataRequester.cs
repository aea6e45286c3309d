/*
 * Sends the RESET_DATA_CHEAT core command for the current session. The player is identified by a
 * credential whose user id is the session id and whose platform is NONE.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Resetdata;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

class ResetDataRequester : INetworkRequester
{
    public ResetDataRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        ExternalPlatformCredential credential = new ExternalPlatformCredential();
        credential.PlatformUserId = handler.Session.SessionId;
        credential.Platform = ExternalPlatform.NONE;

        ResetDataRequest request = new ResetDataRequest();
        request.Header = handler.CreateRequestHeader();
        request.Credentials = credential;
        // DeleteEverything is false on every call, and nothing here lets a caller turn it on.
        request.DeleteEverything = false;

        handler.SendMessage(CoreCommands.RESET_DATA_CHEAT, request);
    }
}
