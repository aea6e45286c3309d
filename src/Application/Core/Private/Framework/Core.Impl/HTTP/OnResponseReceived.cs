namespace Core.HTTP
{
    /// <summary>
    /// Callback definition to get notified about new available responses from the server. 
    /// </summary>
    public delegate void OnResponseReceived(ResponseArgs args);
}
