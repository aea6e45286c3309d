/*
 * StrangeIoC signal that carries a GetRunningOffersResponse protobuf message to its listeners.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;
using strange.extensions.signal.impl;

public class SetOffersDataSignal : Signal<GetRunningOffersResponse> 
{
}
