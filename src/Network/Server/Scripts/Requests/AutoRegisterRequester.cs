/*
 * Sends the AUTOREGISTER command with client time, client environment, a device id and the XML
 * versions. Unlike the other requesters shown, it builds no RequestHeader, so it needs no session
 * id or player credentials. The package argument is not used.
 */
using com.elroria.ggLog;
using Com.Elroria.Echaplatformserver.Protobuf.Autoregister;
using UnityEngine;

internal class AutoRegisterRequester : INetworkRequester {

    public void Request(INetworkHandler handler, NetworkAttachable package) {

        GGLog.Log("Request Autoregister", LogMessageType.NETWORK);

        AutoregisterRequest request = new AutoregisterRequest();
        request.ClientTime = TimeStampUtil.GetCurrentTime();
        request.DeviceId = SystemInfo.deviceUniqueIdentifier;
        request.ClientEnvironment = handler.BuildClientEnvironment();
        request.DeviceId = handler.Session.UniqueDeviceId;
        request.XmlVersions = handler.BuildXmlVersions();

        handler.SendMessage(Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands.CoreCommands.AUTOREGISTER, request);

    }
}
