/*
 * Declares a callback that receives a GetRunningOffersResponse message.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers;

public delegate void SetRunningOffersDataEventHandler(GetRunningOffersResponse getRunningOffersResponse);
