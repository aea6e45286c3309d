// Stand-in for Thrift (old synchronous Apache Thrift C# runtime): TBinaryProtocol, the binary encoding over a Stream.
using System;
using System.IO;
using System.Text;

namespace Thrift.Protocol
{
	// Big-endian binary protocol: field = type byte + i16 id, stop = 0, i32 = 4 bytes, double = 8 bytes, string = i32 length + UTF-8.
	public class TBinaryProtocol : TProtocol
	{
		private readonly Stream _stream;
		private readonly byte[] _buffer = new byte[8];

		public TBinaryProtocol(Stream stream)
		{
			_stream = stream;
		}

		public override void WriteStructBegin(TStruct struc)
		{
		}

		public override void WriteStructEnd()
		{
		}

		public override void WriteFieldBegin(TField field)
		{
			_stream.WriteByte((byte)field.Type);
			_buffer[0] = (byte)(field.ID >> 8);
			_buffer[1] = (byte)field.ID;
			_stream.Write(_buffer, 0, 2);
		}

		public override void WriteFieldEnd()
		{
		}

		public override void WriteFieldStop()
		{
			_stream.WriteByte((byte)TType.Stop);
		}

		public override void WriteI32(int i32)
		{
			WriteBigEndian((ulong)(uint)i32, 4);
		}

		public override void WriteDouble(double d)
		{
			WriteBigEndian((ulong)BitConverter.DoubleToInt64Bits(d), 8);
		}

		// A null string is written as an empty one.
		public override void WriteString(string s)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(s ?? "");
			WriteI32(bytes.Length);
			_stream.Write(bytes, 0, bytes.Length);
		}

		public override void ReadStructBegin()
		{
		}

		public override void ReadStructEnd()
		{
		}

		public override TField ReadFieldBegin()
		{
			TField field = new TField();
			field.Type = (TType)ReadByte();
			if (field.Type != TType.Stop)
			{
				ReadFully(_buffer, 2);
				field.ID = (short)(_buffer[0] << 8 | _buffer[1]);
			}
			return field;
		}

		public override void ReadFieldEnd()
		{
		}

		public override int ReadI32()
		{
			return (int)ReadBigEndian(4);
		}

		public override double ReadDouble()
		{
			return BitConverter.Int64BitsToDouble((long)ReadBigEndian(8));
		}

		public override string ReadString()
		{
			int length = ReadI32();
			if (length < 0)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			byte[] bytes = new byte[length];
			ReadFully(bytes, length);
			return Encoding.UTF8.GetString(bytes);
		}

		private void WriteBigEndian(ulong value, int count)
		{
			for (int i = count - 1; i >= 0; i--)
			{
				_buffer[i] = (byte)value;
				value >>= 8;
			}
			_stream.Write(_buffer, 0, count);
		}

		private ulong ReadBigEndian(int count)
		{
			ReadFully(_buffer, count);
			ulong value = 0;
			for (int i = 0; i < count; i++)
				value = value << 8 | _buffer[i];
			return value;
		}

		private byte ReadByte()
		{
			int b = _stream.ReadByte();
			if (b == -1)
				throw new EndOfStreamException();
			return (byte)b;
		}

		private void ReadFully(byte[] buffer, int count)
		{
			int read = 0;
			while (read < count)
			{
				int n = _stream.Read(buffer, read, count - read);
				if (n <= 0)
					throw new EndOfStreamException();
				read += n;
			}
		}
	}
}
