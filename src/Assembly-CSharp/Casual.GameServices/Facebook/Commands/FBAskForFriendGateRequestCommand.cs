/*
 * Sends a Facebook friend gate request to the injected friend ids and, once the Graph API service
 * calls back, forwards a platform message describing that request. Execute copies the list into an
 * array for AskForFriendGate and passes AppRequestResultHandler as the callback. The handler turns
 * the returned request id and recipient ids into a PuzzlerMessage of type ASK_FOR_FRIEND_GATE,
 * plus one Facebook credential per recipient, and hands both to SendPlatformMessagesRequestSignal.
 */
namespace Casual.GameServices.Facebook.Commands
{
	using System.Collections.Generic;
	using Com.Elroria.Echaplatformserver.Protobuf.Common;
	using Core.Tracking;
	using Facebook.Unity;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
	using strange.extensions.command.impl;

	/// <summary>
	/// Do the Friend Gate request
	/// </summary>
	public class FBAskForFriendGateRequestCommand : Command
	{
		[Inject]
		public List<string> FriendIdsList { get; set; }

		[Inject]
		public IFacebookGraphApiService FacebookGraphApiService { get; set; }

		[Inject]
		public SendPlatformMessagesRequestSignal SendPlatformMessages { get; set; }

		public override void Execute()
		{
			string[] askForLifeList = new string[this.FriendIdsList.Count];
			for (var i = 0; i < this.FriendIdsList.Count; i++)
			{                
				askForLifeList[i] = this.FriendIdsList[i];
			}
			
			this.FacebookGraphApiService.AskForFriendGate(askForLifeList, this.AppRequestResultHandler);			
		}

		private void AppRequestResultHandler(FBAppRequestResultVO obj)
		{
			// A null result ends the flow: no message is dispatched.
			if (obj == null)
			{
				return;
			}
			var payoutCredentials = new List<ExternalPlatformCredential>();
			var payload = new PuzzlerMessage();
			payload.Id = new PuzzlerMessageIdentifier();
			payload.Id.PlatformMessageId = obj.RequestId;
			payload.Id.Type = PuzzlerMessageType.ASK_FOR_FRIEND_GATE;
			payload.Sender = new ExternalPlatformCredential();
			payload.Sender.Platform = ExternalPlatform.FACEBOOK;
			// The sender id is read from the Facebook SDK's current access token when the callback
			// runs, not from an injected model.
			payload.Sender.PlatformUserId = AccessToken.CurrentAccessToken.UserId;
			// Recipients are taken from the returned result, not from FriendIdsList.
			foreach (string receiverUserCredential in obj.FacebookUserIds)
			{
				var externalPlatformCredential = new ExternalPlatformCredential();
				externalPlatformCredential.Platform = ExternalPlatform.FACEBOOK;
				externalPlatformCredential.PlatformUserId = receiverUserCredential;
				payoutCredentials.Add(externalPlatformCredential);
			}
			this.SendPlatformMessages.Dispatch(payoutCredentials, payload);
		}
	}
}
