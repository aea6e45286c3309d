/*
 * Reads and writes a protocol buffer request whose only known field is a request header, which
 * Serialize requires. Stream, byte-array and length-bounded readers all end in either an
 * end-of-stream loop or a byte-limited loop, and both loops decode the same way. Serialize encodes
 * the header into a pooled scratch stream to measure it, then writes key, length and bytes, and
 * the array and length-prefixed writers wrap it.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata
{
	public class SyncGameDataRequest : IProtoBuf
	{
		public SyncGameDataRequest()
		{
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

		public IProtoBuf ToObject(byte[] buffer)
		{
			// Decodes into this object and returns it, so an existing header is merged with the
			// incoming one rather than discarded.
			return SyncGameDataRequest.Deserialize(buffer, this);
		}

		public static SyncGameDataRequest Deserialize(Stream stream)
		{
			var instance = new SyncGameDataRequest();
			Deserialize(stream, instance);
			return instance;
		}

		public static SyncGameDataRequest DeserializeLengthDelimited(Stream stream)
		{
			var instance = new SyncGameDataRequest();
			SyncGameDataRequest.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static SyncGameDataRequest DeserializeLength(Stream stream, int length)
		{
			var instance = new SyncGameDataRequest();
			SyncGameDataRequest.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static SyncGameDataRequest Deserialize(byte[] buffer)
		{
			var instance = new SyncGameDataRequest();
			using (var ms = new MemoryStream(buffer))
				SyncGameDataRequest.Deserialize(ms, instance);
			return instance;
		}

		public static SyncGameDataRequest Deserialize(byte[] buffer, SyncGameDataRequest instance)
		{
			using (var ms = new MemoryStream(buffer))
				SyncGameDataRequest.Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Stops only when the stream reports end of data, so a caller must give it a stream that
		/// holds exactly one message.
		/// </summary>
		public static SyncGameDataRequest Deserialize(Stream stream, SyncGameDataRequest instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// Key 10 means field 1 with length-delimited wire type, and the header parser
					// reads its own length prefix before its body.
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					default:
						// Keys for other or multi-byte fields are fully decoded and their values
						// skipped, while field number 0 is rejected as corrupt data.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}

		public static SyncGameDataRequest DeserializeLengthDelimited(Stream stream, SyncGameDataRequest instance)
		{
			long length = (long)ProtocolParser.ReadUInt32(stream);
			return SyncGameDataRequest.DeserializeLength(stream, (int)length, instance);
		}

		public static SyncGameDataRequest DeserializeLength(Stream stream, int length, SyncGameDataRequest instance)
		{
			// For example, a length of 0 gives a limit equal to the current position, so the loop
			// exits at once and the instance is returned unchanged.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				// A stream that ends before the limit is reached means the length prefix promised
				// more bytes than were present.
				if (keyByte == -1)
					throw new EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}

		public byte[] ToBytes() { return SyncGameDataRequest.SerializeToBytes(this); }
		public static void Serialize(Stream stream, SyncGameDataRequest instance)
		{
			var msInstanceHeader = ProtocolParser.Stack.Pop();
			// Unlike the response type, this request refuses to encode without a header.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			// Truncation matters because the pooled stream may still hold bytes from an earlier
			// message.
			msInstanceHeader.SetLength(0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msInstanceHeader, instance.Header);
			// Measuring the scratch copy gives the length prefix that must come before the header
			// bytes; a 4-byte header produces 10, 4, then those 4 bytes.
			uint sizeInstanceHeader = (uint)msInstanceHeader.Length;
			ProtocolParser.WriteUInt32(stream, sizeInstanceHeader);
			msInstanceHeader.WriteTo(stream);
			ProtocolParser.Stack.Push(msInstanceHeader);
		}

		public static byte[] SerializeToBytes(SyncGameDataRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				SyncGameDataRequest.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, SyncGameDataRequest instance)
		{
			// Adds a varint byte count in front of the encoded body so a reader can find where
			// this message ends inside a larger stream.
			byte[] buffer = SyncGameDataRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
