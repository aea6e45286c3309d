using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using UnityEngine;

/// <summary>
/// One message of the message center.
/// </summary>
public class MessageVO
{
    public MessageVO(PuzzlerMessage message)
    {
        Message = message;
    }

    public PuzzlerMessage Message { get; private set; }

    public Texture2D playerPicture;
}
