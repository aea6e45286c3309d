/*
 * Declares the callback signatures used by the networking interfaces: failures carry a
 * ConnectionError, received messages a BinaryServerCommand, and unsent messages arrive as a Queue
 * of commands.
 */
using System.Collections.Generic;

namespace Core.Net
{
    public delegate void OnConnectedHandler();

    public delegate void OnConnectionFailedHandler(ConnectionError error);

    public delegate void OnConnectionLostHandler();

    public delegate void OnDisconnectedHandler();

    public delegate void OnGetHostInfoFailedHandler(ConnectionError error);

    public delegate void OnGetHostInfoSuccessHandler();

    public delegate void OnMessageReceivedHandler(BinaryServerCommand msg);

    public delegate void OnUnsentMessagesHandler(Queue<BinaryServerCommand> unsentMessages);
}
