/*
 * Wraps a list of queued offline commands from the package into one offline-batch request and
 * sends it as the OFFLINE_BATCH core command. The request also carries the session id, UTC offset,
 * client environment and device id. The package must hold the OfflineCommands entry, or the call
 * throws before anything is built.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
class OfflineBatchRequester : INetworkRequester
{
    public OfflineBatchRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        GGLog.Log("OfflineBatchRequester", LogMessageType.NETWORK);

        if (!package.ContainsKey(NetworkAttachments.OfflineCommands))
        {
            throw new System.ArgumentException("No Offline commands in the package");
        }

        var offlineCommands = package.TryGet<System.Collections.Generic.List<OfflineCommand>>(NetworkAttachments.OfflineCommands);


        OfflineBatchRequest request = new OfflineBatchRequest();
        request.SessionId = handler.Session.SessionId;
        // The cast truncates to whole minutes, so an offset of 5 h 30 min gives 330.
        request.TimeOffsetMinutes = (int)TimeStampUtil.GetUtcOffset().TotalMinutes;
        request.ClientEnvironment = handler.BuildClientEnvironment();
        request.DeviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        request.OfflineCommands = offlineCommands;

        // With no session yet, the first queued command is expected to be the auto-register one.
        // Otherwise an error is logged, but the batch is still sent.
        if (string.IsNullOrEmpty(handler.Session.SessionId) && offlineCommands.Count > 0 && offlineCommands[0].CommandId != (uint)NetworkCommandId.AutoRegister)
        {
            GGLog.LogError("OfflineBatch doesn't start with AUTOREGISTER", LogMessageType.NETWORK);
        }

        handler.SendMessage(CoreCommands.OFFLINE_BATCH, request);
    }
}
