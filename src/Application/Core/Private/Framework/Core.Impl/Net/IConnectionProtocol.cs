/*
 * Declares a protocol layer over a socket: it converts BinaryServerCommand objects to and from
 * byte arrays, processes raw StateObject data, hands out commands one at a time through
 * GetNextQueuedMessage, and reports connection changes through five events and Status.
 */
using System;

namespace Core.Net
{
    /// <summary>
    /// Protocol on top of a socket connection
    /// </summary>
    public interface IConnectionProtocol : IDisposable
    {
        event OnConnectedHandler OnConnectedHandler;

        event OnDisconnectedHandler OnDisconnectedHandler;

        event OnConnectionFailedHandler OnConnectionFailedHandler;

        event OnUnsentMessagesHandler OnUnsentMessagesHandler;

        event OnConnectionLostHandler OnConnectionLostHandler;

        void Connect(string host, int port);

        /// <summary>
        /// terminateWithoutMercy defaults to false, so a plain Disconnect() call passes false.
        /// </summary>
        void Disconnect(bool terminateWithoutMercy = false);

        void Send(BinaryServerCommand cmd);

        void Update();

        BinaryServerCommand GetNextQueuedMessage();

        byte[] Serialize(BinaryServerCommand message);

        BinaryServerCommand deserialize(byte[] data);

        StateObject ProcessRawData(StateObject state);

        NetworkStatus Status { get; }
    }
}
