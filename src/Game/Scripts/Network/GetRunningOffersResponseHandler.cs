using Com.Elroria.Echaplatformserver.Protobuf.Common;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;

internal class GetRunningOffersResponseHandler : NetworkMessageHandler<GetRunningOffersResponse>
{
    public GetRunningOffersResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        NetworkAttachable attachment = new NetworkAttachable();

        Log("GetRunningOffersResponseHandler Status: " + MessageObject.Header.Status);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("GetRunningOffersResponseHandler is ok");
                NetworkHandler.SetRunningOffersData(MessageObject);
                break;

            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                LogError("GetRunningOffersResponseHandler is general error");
                break;

            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                LogError("GetRunningOffersResponseHandler custom error: " + MessageObject.customError);
                break;

            case ResponseHeader.GeneralStatus.INVALID_SESSION_ID:
                LogError("GetRunningOffersResponseHandler invalid session id!");
                break;

            case ResponseHeader.GeneralStatus.ACCOUNT_BANNED:
                LogError("GetRunningOffersResponseHandler account banned!");
                break;
        }
        return attachment;
    }
}
