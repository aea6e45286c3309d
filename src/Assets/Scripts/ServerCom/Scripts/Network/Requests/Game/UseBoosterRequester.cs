/*
 * Builds a use-booster request for the BoosterId in the package and passes it to CacheMessage
 * instead of sending it right away. A missing BoosterId throws an ArgumentException before any
 * request is built.
 */
using System;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Usebooster;

namespace Assets.ServerCom.Scripts.Network.Requests.Game
{
    public class UseBoosterRequester : INetworkRequester
    {
        private UseBoosterRequest _request;
        public UseBoosterRequester()
        { 
        }

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            if (!package.ContainsKey(NetworkAttachments.BoosterId))
            {
                throw new ArgumentException("No BoosterId in the package");

            }
            int boosterId = package.TryGet<int>(NetworkAttachments.BoosterId);

            // The int id is reinterpreted as unsigned, so outside a checked context a negative id
            // such as -2 becomes 4294967294.
            uint boosterIdUint=(uint)boosterId;

            _request = new UseBoosterRequest
            {
                Header = handler.CreateRequestHeader(),
                BoosterId = boosterIdUint,
            };

            handler.CacheMessage((int)PowerupsCommands.USE_BOOSTER, _request);
        }
    }
}
