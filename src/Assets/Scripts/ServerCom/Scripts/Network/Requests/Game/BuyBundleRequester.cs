/*
 * Sends a BUY_BUNDLE powerups command for a fixed bundle id with TreatAsNonPayUser set to false.
 * The package is ignored, so every call requests the same bundle.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybundle;

public class BuyBundleRequester : INetworkRequester
{
    private BuyBundleRequest _request;
    public BuyBundleRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        _request = new BuyBundleRequest
        {
            Header = handler.CreateRequestHeader(),
            BundleId = 402000,
            TreatAsNonPayUser = false
        };

        handler.SendMessage((int)PowerupsCommands.BUY_BUNDLE, _request);
    }
}
