using System.Collections.Generic;
using Assets.ServerCom.Scripts.Network.Requests.Game;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using strange.extensions.command.impl;

/// <summary>
/// Sends the accepted messages to the game server.
/// </summary>
public class AcceptPlatformMessageRequestCommand : Command
{
    [Inject]
    public List<PuzzlerMessageIdentifier> MessageIdentifiers { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    public override void Execute()
    {
        var request = new NetworkAttachable();
        request.Add(NetworkAttachments.PuzzlerMessageIdentifiers, MessageIdentifiers);
        NetworkHandler.Request(AcceptPlatformMessageRequester.CommandId, request);
    }
}
