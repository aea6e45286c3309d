/*
 * Builds outgoing message records whose retry and timing settings depend on the command.
 * FactoryNetworkMessage picks WaitForReply, TimeOut and SleepTime for each command and a limit of
 * five trials. NetworkMessage carries those values, plus the command id and the attached payload,
 * for whatever code sends and retries them.
 */
using UnityEngine;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using Pz.Protobuf.Raw.Client.Puzzlergame.Gamecommands;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper;

internal static class FactoryNetworkMessage
{
    public static INetworkMessage ProduceMessage(int commandID, NetworkAttachable attachable)
    {
        // Any int is accepted. A value that matches none of the listed commands takes the default
        // branch, which waits for a reply with a TimeOut of 5000 and no SleepTime.
        switch ((eCommands)commandID)
        {
            case eCommands.BATTLE_MOVE: return new NetworkMessage(commandID, attachable, 5) { LastTimeSent = 0, WaitForReply = false, Successful = false, TimeOut = 15000, SleepTime = 30000, Trials = 0 };
            // PING does not wait for a reply and has a TimeOut of 0, unlike every other case.
            case eCommands.PING: return new NetworkMessage(commandID, attachable, 5) { LastTimeSent = 0, WaitForReply = false, Successful = false, TimeOut = 0, SleepTime = 1000, Trials = 0 };
            case eCommands.SYNC: return new NetworkMessage(commandID, attachable, 5) { LastTimeSent = 0, WaitForReply = true, Successful = false, TimeOut = 30000, SleepTime = 60000, Trials = 0 };
            default: return new NetworkMessage(commandID, attachable, 5) { LastTimeSent = 0, WaitForReply = true, Successful = false, TimeOut = 5000, SleepTime = 0, Trials = 0 };
        }
    }
}

internal class NetworkMessage : INetworkMessage
{
    private int _commadID;
    private int _maxTrials;
    private NetworkAttachable _attachable;

    /// <summary>
    /// The command, payload and MaxTrials are fixed here. The timing and status properties stay
    /// writable, and the factory leaves Sent false.
    /// </summary>
    public NetworkMessage(int commandID, NetworkAttachable attachable, int maxTrials = 5)
    {
        _attachable = attachable;
        _commadID = commandID;
        _maxTrials = maxTrials;
    }

    #region INetworkMessage implementation

    public int Command
    {
        get { return _commadID; }
    }

    public long LastTimeSent
    {
        get;
        set;
    }

    public long TimeOut
    {
        get;
        set;
    }

    public long SleepTime
    {
        get;
        set;
    }

    public bool WaitForReply
    {
        get;
        set;
    }

    public NetworkAttachable NetworkAttachable
    {
        get { return _attachable; }
    }

    public bool Successful
    {
        get;
        set;
    }

    public bool Sent
    {
        get;
        set;
    }

    public int Trials
    {
        get;
        set;
    }

    public int MaxTrials
    {
        get { return _maxTrials; }
    }


    #endregion
}
