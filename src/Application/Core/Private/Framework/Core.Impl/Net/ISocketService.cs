/*
 * Declares the service callers use to connect, send BinaryServerCommand objects and receive them
 * through OnMessageReceivedHandler, along with connection, loss, failure and unsent-message
 * events.
 */
using System;

namespace Core.Net
{
    /// <summary>
    /// Service for sending and receiving server commands
    /// </summary>
    public interface ISocketService : IDisposable
    {
        event OnConnectedHandler OnConnectedHandler;

        event OnDisconnectedHandler OnDisconnectedHandler;

        event OnConnectionFailedHandler OnConnectionFailedHandler;

        event OnConnectionLostHandler OnConnectionLostHandler;

        event OnUnsentMessagesHandler OnUnsentMessagesHandler;

        event OnMessageReceivedHandler OnMessageReceivedHandler;

        void Connect(string host, int port);

        void Disconnect(bool terminateWithoutMercy = false);

        void Send(BinaryServerCommand cmd);

        /// <summary>
        /// Marked Obsolete, so every use warns at compile time; the message names status as the
        /// replacement.
        /// </summary>
        [Obsolete("use status instead")]
        bool IsConnected { get; }

        NetworkStatus status { get; }

        Action<float> OnFrameUpdate { get; }
    }
}
