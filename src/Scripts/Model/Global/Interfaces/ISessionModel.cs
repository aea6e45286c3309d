/*
 * Session state: the session id, the current and previous Facebook ids, the device id, connection
 * and version status, server time, and a session counter.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Linkplatform;

public interface ISessionModel
{
	string SessionId { get; set; }
	string FacebookId { get; set; }
    string PreviousFacebookId { get; set; }

    string UniqueDeviceId { get; }

    ConnectionState ConnectionState { get; set; }
	bool IsVersionOutdated { get; set; }
    uint ServerTime { get; set; }
    void Reset();
    int SessionCount { get; set; }
    bool IsFirstSession { get; }
}
