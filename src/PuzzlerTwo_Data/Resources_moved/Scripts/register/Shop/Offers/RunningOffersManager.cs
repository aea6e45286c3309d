/**
 * The RunningOffersManager requests the running offers from the server.
 */

using com.elroria.ggLog;

public class RunningOffersManager
{
    //flags if the initialize method was called already
    private bool _initialized = false;

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    public RunningOffersManager() {}

    public void Init()
    {
        if (!_initialized)
        {
            //fetch state data for all offers
            var offersSequence = new NetworkSequence(16, null);
            offersSequence.Persistant = true;
            // A failure is only logged. Nothing in this class retries the request.
            offersSequence.SequenceFailed += shopSequence_SequenceFailed;
            NetworkHandler.Request(offersSequence);

            GGLog.Log("Running Offers requested", LogMessageType.NETWORK);
        }
    }

    /// <summary>
    /// commandID is not used, so every failure gives the same log line.
    /// </summary>
    void shopSequence_SequenceFailed(int commandID)
    {
        GGLog.Log("Running Offers sequence failed", LogMessageType.NETWORK);
    }
}
