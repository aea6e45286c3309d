/*
 * Sends a VERSION_CHECK core command carrying the build version as an unsigned number and the
 * client environment from the handler. The package is ignored.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Versioncheck;
using com.elroria.ggLog;
using Pz.Protobuf.Raw.Client.Puzzlercore.Corecommands;
using SilentOrbit.ProtocolBuffers;

class VerifyVersionRequester : INetworkRequester
{
    public VerifyVersionRequester()
    { 
    }

    public void Request(INetworkHandler handler, NetworkAttachable package)
    {
        // Convert.ToUInt32 throws rather than wraps when the build version cannot be represented
        // as an unsigned 32-bit value.
        uint gameRevision = System.Convert.ToUInt32(BuildConstants.BuildVersion);

        VersionCheckRequest request = new VersionCheckRequest { CurrentVersion = gameRevision, ClientEnvironment = handler.BuildClientEnvironment() };
        handler.SendMessage(CoreCommands.VERSION_CHECK, request);
    }
}
