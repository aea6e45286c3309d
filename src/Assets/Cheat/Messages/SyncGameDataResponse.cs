using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Game.Syncgamedata
{
	public class SyncGameDataResponse : IProtoBuf
	{
		public SyncGameDataResponse()
		{
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

		public ulong HardCurrency { get; set; }

		public IProtoBuf ToObject(byte[] buffer)
		{
			return SyncGameDataResponse.Deserialize(buffer, this);
		}

		public static SyncGameDataResponse Deserialize(Stream stream)
		{
			var instance = new SyncGameDataResponse();
			Deserialize(stream, instance);
			return instance;
		}

		public static SyncGameDataResponse DeserializeLengthDelimited(Stream stream)
		{
			var instance = new SyncGameDataResponse();
			SyncGameDataResponse.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static SyncGameDataResponse DeserializeLength(Stream stream, int length)
		{
			var instance = new SyncGameDataResponse();
			SyncGameDataResponse.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static SyncGameDataResponse Deserialize(byte[] buffer)
		{
			var instance = new SyncGameDataResponse();
			using (var ms = new MemoryStream(buffer))
				SyncGameDataResponse.Deserialize(ms, instance);
			return instance;
		}

		public static SyncGameDataResponse Deserialize(byte[] buffer, SyncGameDataResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				SyncGameDataResponse.Deserialize(ms, instance);
			return instance;
		}

		public static SyncGameDataResponse Deserialize(Stream stream, SyncGameDataResponse instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.HardCurrency = ProtocolParser.ReadUInt64(stream);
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

		public static SyncGameDataResponse DeserializeLengthDelimited(Stream stream, SyncGameDataResponse instance)
		{
			long length = (long)ProtocolParser.ReadUInt32(stream);
			return SyncGameDataResponse.DeserializeLength(stream, (int)length, instance);
		}

		public static SyncGameDataResponse DeserializeLength(Stream stream, int length, SyncGameDataResponse instance)
		{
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
				if (keyByte == -1)
					throw new EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.HardCurrency = ProtocolParser.ReadUInt64(stream);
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

		public byte[] ToBytes() { return SyncGameDataResponse.SerializeToBytes(this); }
		public static void Serialize(Stream stream, SyncGameDataResponse instance)
		{
			var msInstanceHeader = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			msInstanceHeader.SetLength(0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msInstanceHeader, instance.Header);
			uint sizeInstanceHeader = (uint)msInstanceHeader.Length;
			ProtocolParser.WriteUInt32(stream, sizeInstanceHeader);
			msInstanceHeader.WriteTo(stream);
			ProtocolParser.Stack.Push(msInstanceHeader);
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, instance.HardCurrency);
		}

		public static byte[] SerializeToBytes(SyncGameDataResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				SyncGameDataResponse.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, SyncGameDataResponse instance)
		{
			byte[] buffer = SyncGameDataResponse.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
