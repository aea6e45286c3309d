// Stand-in for SilentOrbit.ProtocolBuffers (SilentOrbit protobuf runtime): IProtoBuf, ProtocolParser, Key, Wire, ProtocolBufferException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SilentOrbit.ProtocolBuffers
{
	public interface IProtoBuf
	{
		IProtoBuf ToObject(byte[] buffer);
		byte[] ToBytes();
	}

	public class ProtocolBufferException : Exception
	{
		public ProtocolBufferException(string message) : base(message)
		{
		}
	}

	public enum Wire
	{
		Varint = 0,
		Fixed64 = 1,
		LengthDelimited = 2,
		StartGroup = 3,
		EndGroup = 4,
		Fixed32 = 5
	}

	public class Key
	{
		public uint Field { get; }
		public Wire WireType { get; }

		public Key(uint field, Wire wireType)
		{
			Field = field;
			WireType = wireType;
		}
	}

	// Scratch streams for nested messages; Pop hands out an empty stream, Push gives it back.
	public class MemoryStreamStack
	{
		private readonly Stack<MemoryStream> _free = new Stack<MemoryStream>();

		public MemoryStream Pop()
		{
			lock (_free)
			{
				if (_free.Count > 0)
					return _free.Pop();
			}
			return new MemoryStream();
		}

		public void Push(MemoryStream stream)
		{
			stream.SetLength(0);
			lock (_free)
				_free.Push(stream);
		}
	}

	public static class ProtocolParser
	{
		public static MemoryStreamStack Stack = new MemoryStreamStack();

		// firstByte is the first byte of the key varint, already read by the caller.
		public static Key ReadKey(byte firstByte, Stream stream)
		{
			ulong value = firstByte;
			if (firstByte >= 0x80)
				value = ReadVarint(stream, (ulong)(firstByte & 0x7F), 7);
			if (value > uint.MaxValue)
				throw new ProtocolBufferException("Key too large: " + value);
			return new Key((uint)(value >> 3), (Wire)(value & 7));
		}

		public static void SkipKey(Stream stream, Key key)
		{
			switch (key.WireType)
			{
				case Wire.Varint:
					ReadUInt64(stream);
					return;
				case Wire.Fixed64:
					SkipBytes(stream, 8);
					return;
				case Wire.LengthDelimited:
					SkipBytes(stream, ReadUInt32(stream));
					return;
				case Wire.Fixed32:
					SkipBytes(stream, 4);
					return;
				case Wire.StartGroup:
					while (true)
					{
						int b = stream.ReadByte();
						if (b == -1)
							throw new EndOfStreamException();
						Key inner = ReadKey((byte)b, stream);
						if (inner.WireType == Wire.EndGroup)
						{
							if (inner.Field != key.Field)
								throw new ProtocolBufferException("Group " + key.Field + " closed by end group " + inner.Field);
							return;
						}
						SkipKey(stream, inner);
					}
				default:
					throw new ProtocolBufferException("Unexpected wire type " + (int)key.WireType + " for field " + key.Field);
			}
		}

		public static ulong ReadUInt64(Stream stream)
		{
			return ReadVarint(stream, 0, 0);
		}

		public static uint ReadUInt32(Stream stream)
		{
			// int32 fields written as 64-bit varints (negative numbers) are cut to their low 32 bits.
			return (uint)ReadVarint(stream, 0, 0);
		}

		public static string ReadString(Stream stream)
		{
			return Encoding.UTF8.GetString(ReadBytes(stream));
		}

		public static byte[] ReadBytes(Stream stream)
		{
			uint length = ReadUInt32(stream);
			byte[] buffer = new byte[length];
			int read = 0;
			while (read < buffer.Length)
			{
				int n = stream.Read(buffer, read, buffer.Length - read);
				if (n <= 0)
					throw new EndOfStreamException("Expected " + length + " bytes, got " + read);
				read += n;
			}
			return buffer;
		}

		public static bool ReadBool(Stream stream)
		{
			return ReadUInt64(stream) != 0;
		}

		public static void WriteUInt32(Stream stream, uint value)
		{
			WriteUInt64(stream, value);
		}

		public static void WriteUInt64(Stream stream, ulong value)
		{
			while (value >= 0x80)
			{
				stream.WriteByte((byte)(value | 0x80));
				value >>= 7;
			}
			stream.WriteByte((byte)value);
		}

		public static void WriteBytes(Stream stream, byte[] value)
		{
			WriteUInt32(stream, (uint)value.Length);
			stream.Write(value, 0, value.Length);
		}

		public static void WriteBool(Stream stream, bool value)
		{
			stream.WriteByte(value ? (byte)1 : (byte)0);
		}

		private static ulong ReadVarint(Stream stream, ulong value, int shift)
		{
			while (true)
			{
				if (shift >= 64)
					throw new ProtocolBufferException("Varint longer than 10 bytes");
				int b = stream.ReadByte();
				if (b == -1)
					throw new EndOfStreamException();
				value |= (ulong)(b & 0x7F) << shift;
				if (b < 0x80)
					return value;
				shift += 7;
			}
		}

		private static void SkipBytes(Stream stream, long count)
		{
			if (stream.CanSeek)
			{
				if (stream.Position + count > stream.Length)
					throw new EndOfStreamException();
				stream.Seek(count, SeekOrigin.Current);
				return;
			}
			byte[] buffer = new byte[Math.Min(count, 4096)];
			while (count > 0)
			{
				int n = stream.Read(buffer, 0, (int)Math.Min(count, buffer.Length));
				if (n <= 0)
					throw new EndOfStreamException();
				count -= n;
			}
		}
	}
}
