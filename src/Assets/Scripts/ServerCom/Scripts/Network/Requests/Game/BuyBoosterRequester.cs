/*
 * Builds a booster purchase for the BundleId found in the package and sends it as the BUY_BOOSTER
 * powerups command. It throws an ArgumentException when the package lacks a BundleId.
 */
using System;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybooster;

class BuyBoosterRequester : INetworkRequester
{
    /// <summary>
    /// Holds the most recently built request, and each call replaces it.
    /// </summary>
    private BuyBoosterRequest _request;
    public BuyBoosterRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        if (!package.ContainsKey(NetworkAttachments.BundleId))
        {
            throw new ArgumentException("No BundleId in the package");
            
        }
        int bundleId = package.TryGet<int>(NetworkAttachments.BundleId);

        _request = new BuyBoosterRequest
        {
            Header = handler.CreateRequestHeader(),
            BundleId = bundleId
        };

        handler.SendMessage((int)PowerupsCommands.BUY_BOOSTER, _request);
    }
}
