namespace Casual.GameServices.Facebook.Commands
{
	using System.Collections.Generic;
	using Com.Elroria.Echaplatformserver.Protobuf.Common;
	using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
	using strange.extensions.signal.impl;

	/// <summary>
	/// A signal to send a message to the receivers' message centers through the game server
	/// </summary>
	public class SendPlatformMessagesRequestSignal : Signal<List<ExternalPlatformCredential>, PuzzlerMessage>
	{
	}
}
