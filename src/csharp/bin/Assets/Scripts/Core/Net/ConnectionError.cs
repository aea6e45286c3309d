namespace Core.Net
{
	/// <summary>
	/// An error raised by the connection: its code and a readable message
	/// </summary>
	public class ConnectionError
	{
		public SocketConnectionErrors code;
		public string message;

		public ConnectionError(SocketConnectionErrors code, string message)
		{
			this.code = code;
			this.message = message;
		}

		public ConnectionError clone()
		{
			return new ConnectionError(code, message);
		}
	}
}
