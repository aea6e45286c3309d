/*
 * Stores the current time, truncated to a long and multiplied by 1000, on the handler as
 * LastPingTime. It then sends that same value as ClientTimeMs in a PING request.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Ping;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;

class PingRequester : INetworkRequester
{
    public PingRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        uint gameRevision = System.Convert.ToUInt32(BuildConstants.BuildVersion);

        handler.LastPingTime = (long)TimeStampUtil.GetCurrentTime() * 1000;
        PingRequest request = new PingRequest{ ClientTimeMs = handler.LastPingTime};
        handler.SendMessage(CoreCommands.PING, request);
    }
}
