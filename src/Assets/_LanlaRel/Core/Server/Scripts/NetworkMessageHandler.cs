/*
 * Base for response handlers. The constructor decodes the payload into a new T at once and marks
 * matching queued sequences successful through the network handler, before ProcessMessage runs.
 * Subclasses override ProcessMessage; the base returns null, meaning no attachable for postprocess
 * callbacks. LogError also raises the network handler's HandlerError event.
 */
using SilentOrbit.ProtocolBuffers;
using com.elroria.ggLog;

internal class NetworkMessageHandler<T> : INetworkMessageHandler where T : IProtoBuf, new() {

    public NetworkMessageHandler(INetworkHandler handler, int id, byte[] payload) {

        Payload = payload;
        CommandId = id;

        MessageObject = new T();

        MessageObject.ToObject(Payload);

        NetworkHandler = handler;
        NetworkHandler.RegisterMessageInSequences(id);
    }


    protected byte[] Payload { get; set; }
    public int CommandId { get; private set; }
    protected T MessageObject { get; set; }

    public INetworkHandler NetworkHandler { get; private set; }

    public virtual NetworkAttachable ProcessMessage() {

        return null;
    }
    protected void Log(string log) {
        GGLog.Log(log, LogMessageType.NETWORK);
    }
    protected void LogWarning(string log) {
        GGLog.LogWarning(log, LogMessageType.NETWORK);
    }
    protected void LogError(string error) {
        GGLog.LogError(error, LogMessageType.NETWORK);
        NetworkHandler.RegisterHandlerError(error);
    }
}
