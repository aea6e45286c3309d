using System.Collections.Generic;
using com.elroria.ggLog;
using UnityEngine;

/// <summary>
/// Requests its commands one after another, each until its reply arrives (NetworkHandler.RegisterMessageInSequences).
/// The policy of each command comes from FactoryNetworkMessage: a command without reply within its TimeOut
/// is requested again after its SleepTime, at most MaxTrials times; then the sequence has failed.
/// The NetworkHandler steps its sequences every frame.
/// </summary>
public class NetworkSequence : INetworkSequence
{
    private List<INetworkMessage> _messages = new List<INetworkMessage>();
    private int _activeIndex;

    public event SequenceResult SequenceFailed;

    public NetworkSequence(int commandID, NetworkAttachable attachable)
    {
        Append(commandID, attachable);
    }

    // a persistent sequence that ends without success is reset by the NetworkHandler and runs again
    public bool Persistant { get; set; }

    public bool Finalized { get; private set; }

    public bool Failed { get; private set; }

    public bool Succeed { get; private set; }

    public INetworkMessage ActiveMessage
    {
        get { return _activeIndex < _messages.Count ? _messages[_activeIndex] : null; }
    }

    public NetworkSequence Append(int commandID, NetworkAttachable attachable)
    {
        _messages.Add(FactoryNetworkMessage.ProduceMessage(commandID, attachable));
        return this;
    }

    public void Reset()
    {
        foreach (INetworkMessage message in _messages)
        {
            message.Successful = false;
            message.Sent = false;
            message.Trials = 0;
            message.LastTimeSent = 0;
        }

        _activeIndex = 0;
        Finalized = false;
        Failed = false;
        Succeed = false;
    }

    public void Update(INetworkHandler handler)
    {
        if (Finalized || Failed)
            return;

        INetworkMessage message = ActiveMessage;
        long now = (long)(Time.realtimeSinceStartup * 1000);

        if (message.Successful)
        {
            _activeIndex++;
            if (_activeIndex >= _messages.Count)
            {
                Finalized = true;
                Succeed = true;
            }
            return;
        }

        // still waiting for the reply
        if (message.Sent && now - message.LastTimeSent < message.TimeOut + message.SleepTime)
            return;

        if (message.Trials >= message.MaxTrials)
        {
            GGLog.LogWarning("Sequence failed, no reply to " + message.Command + " after " + message.Trials + " trials", LogMessageType.NETWORK);
            Failed = true;

            if (SequenceFailed != null)
                SequenceFailed(message.Command);
            return;
        }

        message.Trials++;
        message.Sent = true;
        message.LastTimeSent = now;
        handler.Request(message.Command, message.NetworkAttachable);

        if (!message.WaitForReply)
            message.Successful = true;
    }
}
