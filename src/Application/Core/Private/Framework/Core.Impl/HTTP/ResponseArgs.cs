namespace Core.HTTP
{
    /// <summary>
    /// The answer to a request: <see cref="NetStatus.OK"/> for a success status code, else the error.
    /// </summary>
    public class ResponseArgs
    {
        public NetStatus Status;
        public string Error;
    }
}
