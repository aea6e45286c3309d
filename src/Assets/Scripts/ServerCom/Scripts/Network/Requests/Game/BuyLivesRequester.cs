/*
 * Sends a BUY_LIVES powerups command whose request carries only a fresh header. The package
 * argument is ignored, and the last request built stays in _request until the next call.
 */
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buylives;

namespace Assets.ServerCom.Scripts.Network.Requests.Game
{
    class BuyLivesRequester : INetworkRequester
    {
        private BuyLivesRequest _request;
        public BuyLivesRequester()
        { 
        }

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            _request = new BuyLivesRequest
            {
                Header = handler.CreateRequestHeader(),
            };

            handler.SendMessage((int)PowerupsCommands.BUY_LIVES, _request);
        }
    }
}
