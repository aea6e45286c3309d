/*
 * Sends a GET_RUNNING_OFFERS offers command whose request carries only a fresh header, logging
 * before the send. The package argument is not read.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;
using com.elroria.ggLog;
public class GetRunningOffersRequester : INetworkRequester
{
    public GetRunningOffersRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        GetRunningOffersRequest request = new GetRunningOffersRequest();
        request.Header = handler.CreateRequestHeader();

        GGLog.Log("Get Running Offers Request", LogMessageType.NETWORK);
        handler.SendMessage((int)OfferCommands.GET_RUNNING_OFFERS, request);
    }
}
