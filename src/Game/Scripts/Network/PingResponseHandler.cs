/*
 * Records when a ping reply arrives and logs the client time that the server echoed back.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Ping;
using UnityEngine;

internal class PingResponseHandler : NetworkMessageHandler<PingResponse>
{
    public PingResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload)
    {
        // This is set during construction. The cast to long happens before the multiplication by
        // 1000, so the product is computed in long arithmetic.
        NetworkHandler.LastPingTime = (long)TimeStampUtil.GetCurrentTime(0) * 1000;
    }

    public override NetworkAttachable ProcessMessage()
    {
        Log("PONG: " + MessageObject.ClientTimeMs);
        return null;
    }
}
