/*
 * Asks the chosen Facebook friends for a life and records a cooldown for each friend before the
 * request goes out. Execute copies FriendIdsList into an array and stamps each friend's
 * request-life cooldown in PlayerCooldownsModel with one shared value. It then calls AskForLife
 * with AppRequestResultHandler as the callback and persists the cooldowns through
 * WriteLocalPlayerCooldownsSignal. When the callback delivers a result, the handler builds an
 * ASK_FOR_LIFE PuzzlerMessage and the list of recipient credentials. It sends both to the server
 * as a SEND_PLATFORM_MESSAGE request through the network handler.
 */
namespace Casual.GameServices.Facebook.Commands
{
	using System.Collections.Generic;
	using Com.Elroria.Echaplatformserver.Protobuf.Common;
	using Core.Tracking;
	using com.elroria.ggLog;
	using Facebook.Unity;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
	using strange.extensions.command.impl;

	/// <summary>
	/// It does the request in the Facebook SDK for send a  request for life
	/// </summary>
	public class FBAskForLifeRequestCommand : Command
	{
		[Inject]
		public List<string> FriendIdsList { get; set; }

        [Inject]
        public IFacebookGraphApiService FacebookGraphApiService { get; set; }

        [Inject]
        public PlayerCooldownsModel PlayerCooldownsModel { get; set; } 

        [Inject]
        public WriteLocalPlayerCooldownsSignal WriteLocalPlayerCooldownsSignal { get; set; }

        [Inject] 
		public SendPlatformMessagesRequestSignal SendPlatformMessages { get; set; }

        [Inject]
        public IFacebookUserModel FacebookUserModel { get; set; }

        [Inject]
        public INetworkHandler NetworkHandler { get; set; }

	    public override void Execute()
	    {
            var askForLifeList = new string[this.FriendIdsList.Count];
            // The value returned by TimeStampUtil.GetCurrentTime(72000) is computed once, so every
            // friend in this batch gets the same cooldown value.
            var cooldownSeconds = TimeStampUtil.GetCurrentTime(72000);
            for (var i = 0; i < this.FriendIdsList.Count; i++)
            {                
                askForLifeList[i] = this.FriendIdsList[i];
                // Cooldowns are set before the request is made and are not undone by the result
                // handler. A null result still leaves them in place.
                this.PlayerCooldownsModel.SetRequestLifeCooldown(this.FriendIdsList[i], cooldownSeconds);
                GGLog.Log("askForLifeList[i] " + askForLifeList[i], LogMessageType.FACEBOOK);

            }

            this.FacebookGraphApiService.AskForLife(askForLifeList, this.AppRequestResultHandler);
            // The cooldowns are written right after AskForLife is called, without waiting for its
            // callback.
            this.WriteLocalPlayerCooldownsSignal.Dispatch();
        }

	    private void AppRequestResultHandler(FBAppRequestResultVO obj)
	    {
            // A null result sends nothing to the server.
            if (obj == null)
            {
                return;
            }
            var payoutCredentials = new List<ExternalPlatformCredential>();
            var payload = new PuzzlerMessage();
            payload.Id = new PuzzlerMessageIdentifier();
            payload.Id.PlatformMessageId = obj.RequestId;
            payload.Id.Type = PuzzlerMessageType.ASK_FOR_LIFE;
            payload.Sender = new ExternalPlatformCredential();
            payload.Sender.Platform = ExternalPlatform.FACEBOOK;
            // The sender is the id held in FacebookUserModel.
            payload.Sender.PlatformUserId = this.FacebookUserModel.PlatformUserId;
            foreach (string receiverUserCredential in obj.FacebookUserIds)
            {
                var externalPlatformCredential = new ExternalPlatformCredential();
                externalPlatformCredential.Platform = ExternalPlatform.FACEBOOK;
                externalPlatformCredential.PlatformUserId = receiverUserCredential;
                payoutCredentials.Add(externalPlatformCredential);
            }

            // The server request carries the recipient credentials and the message under two
            // separate attachment keys.
            var request = new NetworkAttachable();
            request.Add(NetworkAttachments.ExternalPlatformCredential, payoutCredentials);
            request.Add(NetworkAttachments.PuzzlerMessage, payload);

            this.NetworkHandler.Request(CoreCommands.SEND_PLATFORM_MESSAGE, request);

        }
    }
}
