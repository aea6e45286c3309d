/*
 * Reads and writes a protocol buffer request that carries a request header, which is required when
 * writing, and an unsigned level number. Decoding goes through two read loops, one that runs to
 * end of stream and one bounded by a byte length. The other deserializers only create instances or
 * wrap buffers in streams before calling these loops. Serialize writes the header through a pooled
 * scratch stream to get its length first, then always writes the level field. The byte-array and
 * length-prefixed writers are built on Serialize.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Game.Startlevel
{
	public class StartLevelRequest : IProtoBuf
	{
		public StartLevelRequest()
		{
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

		/// <summary>
		/// Written on every serialize, even when zero, and left at its current value when decoded
		/// data has no field 2.
		/// </summary>
		public uint LevelOrder { get; set; }

		public IProtoBuf ToObject(byte[] buffer)
		{
			return StartLevelRequest.Deserialize(buffer, this);
		}

		public static StartLevelRequest Deserialize(Stream stream)
		{
			var instance = new StartLevelRequest();
			Deserialize(stream, instance);
			return instance;
		}

		public static StartLevelRequest DeserializeLengthDelimited(Stream stream)
		{
			var instance = new StartLevelRequest();
			StartLevelRequest.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static StartLevelRequest DeserializeLength(Stream stream, int length)
		{
			var instance = new StartLevelRequest();
			StartLevelRequest.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static StartLevelRequest Deserialize(byte[] buffer)
		{
			var instance = new StartLevelRequest();
			using (var ms = new MemoryStream(buffer))
				StartLevelRequest.Deserialize(ms, instance);
			return instance;
		}

		public static StartLevelRequest Deserialize(byte[] buffer, StartLevelRequest instance)
		{
			using (var ms = new MemoryStream(buffer))
				StartLevelRequest.Deserialize(ms, instance);
			return instance;
		}

		public static StartLevelRequest Deserialize(Stream stream, StartLevelRequest instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// 10 is field 1 with wire type 2 (length-delimited), so the header is read
					// with its own length prefix and merged into any header already present.
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					// 16 is field 2 with wire type 0, since (2 << 3) | 0 = 16, so a varint
					// follows; bytes 16, 5 set LevelOrder to 5, and a later occurrence overwrites
					// an earlier one.
					case 16:
						instance.LevelOrder = ProtocolParser.ReadUInt32(stream);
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

		public static StartLevelRequest DeserializeLengthDelimited(Stream stream, StartLevelRequest instance)
		{
			// The varint length is read first, and then the body is parsed only up to that many
			// bytes, which leaves the stream just past this message.
			long length = (long)ProtocolParser.ReadUInt32(stream);
			return StartLevelRequest.DeserializeLength(stream, (int)length, instance);
		}

		public static StartLevelRequest DeserializeLength(Stream stream, int length, StartLevelRequest instance)
		{
			long limit = stream.Position + length;
			while (true)
			{
				// Being past the limit means a field ran beyond the declared length, which is
				// reported as corrupt input instead of being accepted.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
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
					case 16:
						instance.LevelOrder = ProtocolParser.ReadUInt32(stream);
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

		public byte[] ToBytes() { return StartLevelRequest.SerializeToBytes(this); }
		public static void Serialize(Stream stream, StartLevelRequest instance)
		{
			var msInstanceHeader = ProtocolParser.Stack.Pop();
			// The check runs before any byte reaches the target stream, so a missing header leaves
			// that stream untouched.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			msInstanceHeader.SetLength(0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msInstanceHeader, instance.Header);
			uint sizeInstanceHeader = (uint)msInstanceHeader.Length;
			ProtocolParser.WriteUInt32(stream, sizeInstanceHeader);
			msInstanceHeader.WriteTo(stream);
			// There is no default-value check, so 300 is written as 16, 0xAC, 0x02 and 0 is
			// written as 16, 0.
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, instance.LevelOrder);
			ProtocolParser.Stack.Push(msInstanceHeader);
		}

		public static byte[] SerializeToBytes(StartLevelRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				StartLevelRequest.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, StartLevelRequest instance)
		{
			// The message is encoded to an array first because its length has to be written before
			// its content.
			byte[] buffer = StartLevelRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
