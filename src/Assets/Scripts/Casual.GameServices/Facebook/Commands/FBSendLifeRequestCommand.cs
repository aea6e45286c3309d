/*
 * Sends a life to the selected Facebook friends, then updates local friend state and tells the
 * server. Execute copies FriendIdsList into an array and calls SendLife with FBresult as the
 * callback. FBresult first checks the result. It then builds a SEND_LIFE PuzzlerMessage with one
 * Facebook credential per returned recipient and resets the matching friends'
 * SendLifeEligibleSeconds in FriendsModel. Finally it dispatches FBSendLifeResultSignal and issues
 * a SEND_PLATFORM_MESSAGE request through the network handler. The result signal is dispatched
 * exactly once on every path through FBresult, error paths included, so listeners hear back
 * whenever the callback runs.
 */
namespace Casual.GameServices.Facebook.Commands
{
	using strange.extensions.command.impl;
    using System.Collections.Generic;
    using Com.Elroria.Echaplatformserver.Protobuf.Common;
    using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
	using com.elroria.ggLog;

	/// <summary>
	/// Command is called to Send life
	/// </summary>
    public class FBSendLifeRequestCommand : Command
    {
        [Inject]
        public List<string> FriendIdsList { get; set; }

        [Inject]
        public IFacebookGraphApiService FacebookGraphApiService { get; set; }

        [Inject]
        public SendPlatformMessagesRequestSignal SendPlatformMessages { get; set; }

        [Inject]
        public IFacebookUserModel FacebookUserModel { get; set; }

        [Inject]
        public INetworkHandler NetworkHandler { get; set; }

        [Inject]
        public IFriendsModel FriendsModel { get; set; }

        [Inject]
        public FBSendLifeResultSignal FBSendLifeResultSignal { get; set; }

        public override void Execute()
        {
            var sendLifeList = new string[this.FriendIdsList.Count];
            for (var i = 0; i < this.FriendIdsList.Count; i++)
            {
                sendLifeList[i] = this.FriendIdsList[i];
            }

            this.FacebookGraphApiService.SendLife(sendLifeList, this.FBresult);
        }

        private void FBresult(FBAppRequestResultVO obj)
        {   
            
            // A null result and a missing request id are handled alike. A warning is logged and
            // the result signal fires, but no friend state changes and nothing is sent to the
            // server.
            if (obj == null)
            {
                GGLog.LogWarning("FBSendLifeRequestCommand FBresult error obj", LogMessageType.NETWORK);
                this.FBSendLifeResultSignal.Dispatch();
                return;
            }

            if (string.IsNullOrEmpty(obj.RequestId))
            {
                GGLog.LogWarning("FBSendLifeRequestCommand FBresult error RequestId", LogMessageType.NETWORK);
                this.FBSendLifeResultSignal.Dispatch();
                return;
            }    
            
            var payoutCredentials = new List<ExternalPlatformCredential>();
            var payload = new PuzzlerMessage();
            payload.Id = new PuzzlerMessageIdentifier();
            payload.Id.PlatformMessageId = obj.RequestId;
            payload.Id.Type = PuzzlerMessageType.SEND_LIFE;
            payload.Sender = new ExternalPlatformCredential();
            payload.Sender.Platform = ExternalPlatform.FACEBOOK;
            payload.Sender.PlatformUserId = this.FacebookUserModel.PlatformUserId;
            GGLog.Log("puzzlerMessage.Id " + payload.Id, LogMessageType.FACEBOOK);
            GGLog.Log("puzzlerMessage.Id.PlatformMessageId " + payload.Id.PlatformMessageId, LogMessageType.FACEBOOK);
            GGLog.Log("puzzlerMessage.Id.Type " + payload.Id.Type, LogMessageType.FACEBOOK);
            GGLog.Log("puzzlerMessage.Sender.Platform " + payload.Sender.Platform, LogMessageType.FACEBOOK);
            GGLog.Log("puzzlerMessage.Sender.PlatformUserId " + payload.Sender.PlatformUserId, LogMessageType.FACEBOOK);
            // Recipient ids come from the service result, not from FriendIdsList.
            foreach (string receiverUserCredential in obj.FacebookUserIds)
            {
                var externalPlatformCredential = new ExternalPlatformCredential();
                externalPlatformCredential.Platform = ExternalPlatform.FACEBOOK;
                externalPlatformCredential.PlatformUserId = receiverUserCredential;
                GGLog.Log("externalPlatformCredential.Platform " + externalPlatformCredential.Platform, LogMessageType.FACEBOOK);
                GGLog.Log("externalPlatformCredential.PlatformUserId " + externalPlatformCredential.PlatformUserId, LogMessageType.FACEBOOK);
                payoutCredentials.Add(externalPlatformCredential);

                // For each recipient, the loop scans the whole friend list without stopping at the
                // first match, so every entry with that platform id is updated. The cost is
                // recipients times friends. A recipient missing from FriendsModel still gets a
                // credential and is still sent to the server.
                for (var index = 0; index < this.FriendsModel.Friends.Count; index++)
                {
                    if (this.FriendsModel.Friends[index].Credentials.PlatformUserId == receiverUserCredential)
                    {
                        // Sets the fixed EnvironmentConstants.SendMessageCooldownSeconds, not a
                        // timestamp from TimeStampUtil as the ask-for-life and invite commands do.
                        this.FriendsModel.Friends[index].SendLifeEligibleSeconds = EnvironmentConstants.SendMessageCooldownSeconds;
                    }
                }
            }
            // Fires after the friend eligibility values are updated but before the server request
            // is made. Listeners see the new values without waiting on the network.
            this.FBSendLifeResultSignal.Dispatch();

            var request = new NetworkAttachable();
            request.Add(NetworkAttachments.ExternalPlatformCredential, payoutCredentials);
            request.Add(NetworkAttachments.PuzzlerMessage, payload);

            this.NetworkHandler.Request(CoreCommands.SEND_PLATFORM_MESSAGE, request);
          
        }
    }
}
