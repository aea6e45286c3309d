namespace Core.Net
{
	/// <summary>
	/// One server command as it travels in a frame: the command ID and the payload bytes
	/// </summary>
	public class BinaryServerCommand
	{
		public BinaryServerCommand(int commandId, byte[] payload)
		{
			CommandID = commandId;
			Payload = payload;
		}

		public int CommandID { get; private set; }

		public byte[] Payload { get; private set; }
	}
}
