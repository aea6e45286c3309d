using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Usebooster;

internal class UseBoosterResponseHandler : NetworkMessageHandler<UseBoosterResponse>
{
    public UseBoosterResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable attachment = new NetworkAttachable();

        Log("UseBoosterResponseHandler Status: " + MessageObject.Header.Status);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("UseBoosterResponseHandler is ok");
                NetworkHandler.SetUseBoosterResponseData(new UseBoosterResponseVo());
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("UseBoosterResponseHandler is general error");
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                LogError("UseBoosterResponseHandler custom error: " + MessageObject.customError);
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("UseBoosterResponseHandler invalid session id!");
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("UseBoosterResponseHandler account banned!");
                break;
        }
        return attachment;
    }
}
