using Com.Elroria.Echaplatformserver.Protobuf.Linkplatform;
using com.elroria.puzzlerone.common.preferences;
using UnityEngine;

/// <summary>
/// The player's session with the game server. The session id the server hands out
/// is kept in the preferences, so a returning player links with it on the next run.
/// </summary>
public class SessionModel : ISessionModel
{
    private const string SessionIdKey = "sessionId";

    private string _sessionId;

    public SessionModel()
    {
        _sessionId = Preferences.GetString(SessionIdKey, string.Empty);
    }

    public string SessionId
    {
        get { return _sessionId; }
        set
        {
            _sessionId = value ?? string.Empty;
            Preferences.SetString(SessionIdKey, _sessionId);
            Preferences.Save();
        }
    }

    public string FacebookId { get; set; }

    public string PreviousFacebookId { get; set; }

    public string UniqueDeviceId
    {
        get { return SystemInfo.deviceUniqueIdentifier; }
    }

    public ConnectionState ConnectionState { get; set; }

    public bool IsVersionOutdated { get; set; }

    public uint ServerTime { get; set; }

    public int SessionCount { get; set; }

    public bool IsFirstSession
    {
        get { return SessionCount == 0; }
    }

    public void Reset()
    {
        SessionId = string.Empty;
        FacebookId = string.Empty;
        PreviousFacebookId = string.Empty;
        ConnectionState = ConnectionState.REGULAR;
        IsVersionOutdated = false;
        ServerTime = 0;
    }
}
