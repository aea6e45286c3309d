/*
 * Declares a proxy that keeps Action<byte[]> handlers keyed by int command id: Map stores a
 * handler, GetMapping reads it back, and OnMessageReceived accepts incoming commands.
 */
using System;

namespace Core.Net
{
    /// <summary>
    /// Proxy dispatching received commands to mapped actions
    /// </summary>
    public interface ISocketServiceProxy
    {
        event OnConnectedHandler OnConnectedHandler;

        event OnConnectionFailedHandler OnConnectionFailedHandler;

        event OnConnectionLostHandler OnConnectionLostHandler;

        void Send(BinaryServerCommand cmd);

        void OnMessageReceived(BinaryServerCommand cmd);

        bool IsConnected { get; }

        void Map(int command, Action<byte[]> action);

        Action<byte[]> GetMapping(int command);
    }
}
