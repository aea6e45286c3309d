namespace Casual.GameServices.Facebook.Commands
{
	using System.Collections.Generic;
	using Com.Elroria.Echaplatformserver.Protobuf.Common;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
	using strange.extensions.command.impl;

	/// <summary>
	/// Sends a message to the receivers through the game server's SEND_PLATFORM_MESSAGE
	/// </summary>
	public class SendPlatformMessagesRequestCommand : Command
	{
		[Inject]
		public List<ExternalPlatformCredential> Receivers { get; set; }

		[Inject]
		public PuzzlerMessage Message { get; set; }

		[Inject]
		public INetworkHandler NetworkHandler { get; set; }

		public override void Execute()
		{
			var request = new NetworkAttachable();
			request.Add(NetworkAttachments.ExternalPlatformCredential, Receivers);
			request.Add(NetworkAttachments.PuzzlerMessage, Message);

			this.NetworkHandler.Request(CoreCommands.SEND_PLATFORM_MESSAGE, request);
		}
	}
}
