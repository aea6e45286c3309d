using Pz.Protobuf.Raw.Client.Puzzlercore.Xpromo.Xpromoinfo;
using com.elroria.ggLog;

/// <summary>
/// This handler is used for one simple purpose... to see if the X-Promoion should be run.
/// </summary>
internal class XPromoInfoResponseHandler : NetworkMessageHandler<XPromoInfoResponse>
{
    public XPromoInfoResponseHandler(INetworkHandler networkHandler, int id, byte[] payload) : base(networkHandler, id, payload) { }

    /// <summary>
    /// Attaches PromoEnabled without any status check, so every reply yields an XPromoInfo entry.
    /// </summary>
    public override NetworkAttachable ProcessMessage()
    {
        var attachment = new NetworkAttachable();
        GGLog.Log("XPromoInfoResponseHandler Status: " + MessageObject.PromoEnabled, LogMessageType.NETWORK);
        attachment.Add(NetworkAttachments.XPromoInfo, MessageObject.PromoEnabled);
        return attachment;
    }
}
