/*
 * Holds one direction's transfer state: a byte buffer of the given initial size, plus the offset
 * and byte counts used to track partial reads and writes.
 */
namespace Core.Net
{
	public class StateObject
	{
		private int bufferSize;

		public byte[] Buffer;
		public int Offset;
		public int LastBytesCount;
		public int TotalBytesCount;

		public StateObject(int size)
		{
			bufferSize = size;
			Buffer = new byte[bufferSize];
		}

		public override string ToString()
		{
			return string.Format("[StateObject: ] OFFSET: {0} lastBytesRead {1} BUFFER.LENGTH {2}  REMAINING SIZE BUFFER {3}  ",
				Offset, LastBytesCount, TotalBytesCount, Buffer.Length - TotalBytesCount);
		}
	}
}
