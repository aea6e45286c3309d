namespace Core.Net
{
	/// <summary>
	/// Settings shared by all connections
	/// </summary>
	public static class ConnectionSettings
	{
		/// <summary>
		/// Size of the send and receive buffers a connection starts with
		/// </summary>
		public const int DefaultBufferSize = 8192;

		/// <summary>
		/// Tells whether the internet can be reached; the game sets the one of its platform
		/// </summary>
		public static IReachabilityStatusProvider Reachability { get; set; } = new DefaultReachabilityStatusProvider();
	}
}
