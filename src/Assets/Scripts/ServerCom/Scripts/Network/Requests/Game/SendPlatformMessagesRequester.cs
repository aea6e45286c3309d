/*
 * Holds two requesters that send core commands built from package data.
 * SendPlatformMessagesRequester needs both an ExternalPlatformCredential list and a PuzzlerMessage
 * in the package, and throws an ArgumentException if either is missing. It then sends the message
 * addressed to those receivers. SetHardCurrencyRequester sends the hard-currency cheat with the
 * amount from the package, but does nothing when the amount is absent. Each class keeps its last
 * built request in a field that the next call replaces.
 */
using System;
using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Sethardcurrency;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Sendplatformmessage;
using SilentOrbit.ProtocolBuffers;
using UnityEngine;

namespace Assets.ServerCom.Scripts.Network.Requests.Game
{
    public class SendPlatformMessagesRequester : INetworkRequester
    {
        private SendPlatformMessageRequest _request;

        public SendPlatformMessagesRequester()
        {
        }

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            if (!package.ContainsKey(NetworkAttachments.ExternalPlatformCredential))
            {
                throw new ArgumentException("No ExternalPlatformCredential in the package");
            }
            if (!package.ContainsKey(NetworkAttachments.PuzzlerMessage))
            {
                throw new ArgumentException("No PuzzlerMessage in the package");
            }

            Debug.Log("the semd massage platform request is working");
            // The credential list becomes the Receivers of the request, so each listed platform
            // account is an addressee of the one message.
            var externalPlatformCredential = package.TryGet<List<ExternalPlatformCredential>>(NetworkAttachments.ExternalPlatformCredential);
            var puzzlerMessage = package.TryGet<PuzzlerMessage>(NetworkAttachments.PuzzlerMessage);

            _request = new SendPlatformMessageRequest{
                Header = handler.CreateRequestHeader(),
                Message = puzzlerMessage,
                Receivers = externalPlatformCredential
            };

            handler.SendMessage((int) CoreCommands.SEND_PLATFORM_MESSAGE, _request);
        }
    }


    //  For cheat
    class SetHardCurrencyRequester : INetworkRequester
    {
        private SetHardCurrencyRequest _request;

        public SetHardCurrencyRequester()
        {
        }

        public void Request(INetworkHandler handler, NetworkAttachable package)
        {
            // A missing amount is skipped without any exception or log, so the caller gets no sign
            // that nothing was sent.
            if (package.ContainsKey( NetworkAttachments.HardCurrencyAmount))
            {
                _request = new SetHardCurrencyRequest
                {
                    Header = handler.CreateRequestHeader(),
                    Amount = package.TryGet<int>(NetworkAttachments.HardCurrencyAmount)
                };

                handler.SendMessage(CoreCommands.SET_HARD_CURRENCY_CHEAT, _request);
            }
        }
    }
}
