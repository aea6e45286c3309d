using Com.Cytavik.Puzzler.Runtime;

public class ConnectionModel : IConnectionModel
{
    public string Host { get; set; }

    public int Port { get; set; }

    public string Zone { get; set; }

    public int ConnectionAttempts { get; set; }

    public int MaxConnectionAttempts { get; set; }

    public bool FirstLogin { get; set; }

    public bool UseApprovalServer { get; set; }

    public bool FullyConnected { get; set; }

    public long LastPingReceivedTime { get; set; }

    public long LastPingSendTimeMs { get; set; }

    public long ServerTimeMs { get; set; }

    public void resetPingTime()
    {
        LastPingReceivedTime = 0;
        LastPingSendTimeMs = 0;
    }
}
