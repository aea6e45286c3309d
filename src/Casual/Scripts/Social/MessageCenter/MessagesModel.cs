using System.Collections.Generic;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;

/// <summary>
/// The messages of the message center, as the game server's GET_MESSAGES answer lists them.
/// </summary>
public class MessagesModel : IMessagesModel
{
    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public MessagesModelUpdatedSignal MessagesModelUpdatedSignal { get; set; }

    private readonly List<MessageVO> _messages = new List<MessageVO>();
    private readonly HashSet<string> _readMessageIds = new HashSet<string>();

    [PostConstruct]
    public void Init()
    {
        NetworkHandler.setMessageModelDataEventHandler += UpdateMessages;
    }

    public void UpdateMessages(List<PuzzlerMessage> messages)
    {
        _messages.Clear();
        foreach (PuzzlerMessage message in messages)
        {
            _messages.Add(new MessageVO(message));
        }
        MessagesModelUpdatedSignal.Dispatch();
    }

    public void AcceptAllMessage()
    {
        _messages.Clear();
        MessagesModelUpdatedSignal.Dispatch();
    }

    public void ReadAll()
    {
        foreach (MessageVO messageVo in _messages)
        {
            _readMessageIds.Add(messageVo.Message.Id.PlatformMessageId);
        }
        MessagesModelUpdatedSignal.Dispatch();
    }

    public void AcceptMessage(MessageVO messageVo)
    {
        _messages.Remove(messageVo);
        MessagesModelUpdatedSignal.Dispatch();
    }

    public void DeleteMessage(MessageVO messageVo)
    {
        _messages.Remove(messageVo);
        MessagesModelUpdatedSignal.Dispatch();
    }

    public List<MessageVO> GetMessages()
    {
        return new List<MessageVO>(_messages);
    }

    public int GetUnreadMessageCount()
    {
        int count = 0;
        foreach (MessageVO messageVo in _messages)
        {
            if (!_readMessageIds.Contains(messageVo.Message.Id.PlatformMessageId))
            {
                count++;
            }
        }
        return count;
    }
}
