/*
 * Declares the raw socket layer: data moves through StateObject instances passed to Send and
 * Receive, while Status and ConnectionError report the connection's condition.
 */
using System;

namespace Core.Net
{
    /// <summary>
    /// A raw socket connection
    /// </summary>
    public interface ISocketConnection : IDisposable
    {
        event OnDisconnectedHandler OnDisconnectedHandler;

        void Connect(string host, int port);

        void Disconnect(bool terminateWithoutMercy = false);

        void Send(StateObject sendState);

        void Receive(StateObject receiveState);

        void PollConnection();

        ConnectionError ConnectionError { get; set; }

        NetworkStatus Status { get; }
    }
}
