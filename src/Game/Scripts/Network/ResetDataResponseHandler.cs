/*
 * Handles the response to a data reset. Only an OK status makes the network handler reset its
 * data; the error statuses are just logged. Returns null.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Resetdata;

internal class ResetDataResponseHandler : NetworkMessageHandler<ResetDataResponse>
{
    public ResetDataResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
    }

    public override NetworkAttachable ProcessMessage()
    {
        Log("ResetData: " + MessageObject.Header.Status);
        switch (MessageObject.Header.Status)
        {
            case ResponseHeader.GeneralStatus.OK:
                Log("ResetData is ok");

                // Local data is reset only after the server confirms, so a failed request leaves
                // the client's data as it was.
                NetworkHandler.ResetData();
                break;
            case ResponseHeader.GeneralStatus.GENERAL_ERROR:
                Log("ResetData is general error");
                break;
            case ResponseHeader.GeneralStatus.CUSTOM_ERROR:
                Log("ResetData is custom error");
                break;
        }
        return null;
    }
}
