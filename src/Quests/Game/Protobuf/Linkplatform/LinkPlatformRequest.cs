/*
 * Holds one link-platform request as a protocol-buffer message and converts it to and from bytes
 * using SilentOrbit's ProtocolParser. All Deserialize overloads feed one of three read loops: one
 * runs until the stream ends, one stops at a varint length prefix, and one stops at a length the
 * caller gives. Each loop reads a one-byte tag and maps it to a property; unrecognised keys are
 * skipped, and field number 0 raises an error. Serialize writes the fields in field-number order.
 * It borrows a pooled MemoryStream from ProtocolParser.Stack to measure nested messages and pushes
 * it back when done. It throws if Header, Credentials or Locale is null.
 */
using System.IO;
using System.Collections.Generic;
using System.Text;
using SilentOrbit.ProtocolBuffers;


namespace Com.Elroria.Echaplatformserver.Protobuf.Linkplatform
{
	public class LinkPlatformRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential Credentials { get; set; }

		public ConnectionState ConnectionState { get; set; }

		public string CurrencyCode { get; set; }

		public string Locale { get; set; }

		public string AppID { get; set; }

		public MarketingData MarketingData { get; set; }

		/// <summary>
		/// The three read loops reset this to an empty string before parsing, so a message without
		/// field 8 leaves it "" rather than null.
		/// </summary>
		public string PartnerReferrer { get; set; }

		/// <summary>
		/// Written as a varint by casting to ulong. A negative offset such as -60 sign-extends to
		/// 0xFFFFFFFFFFFFFFC4, which takes a ten-byte varint. Reading truncates back with (int),
		/// which restores -60.
		/// </summary>
		public int TimeZoneOffsetMinutes { get; set; }

		/// <summary>
		/// Fills this instance in place from the buffer and returns it, so any fields absent from
		/// the buffer keep their current values.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		public static LinkPlatformRequest Deserialize(Stream stream)
		{
			LinkPlatformRequest instance = new LinkPlatformRequest();
			Deserialize(stream, instance);
			return instance;
		}

		/// <summary>
		/// Expects the stream to begin with a varint byte count that covers only this message.
		/// </summary>
		public static LinkPlatformRequest DeserializeLengthDelimited(Stream stream)
		{
			LinkPlatformRequest instance = new LinkPlatformRequest();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static LinkPlatformRequest DeserializeLength(Stream stream, int length)
		{
			LinkPlatformRequest instance = new LinkPlatformRequest();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static LinkPlatformRequest Deserialize(byte[] buffer)
		{
			LinkPlatformRequest instance = new LinkPlatformRequest();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Parses into a caller-supplied instance. Nested messages that are already set are merged
		/// into, not replaced.
		/// </summary>
		public static LinkPlatformRequest Deserialize(byte[] buffer, LinkPlatformRequest instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Stops only when ReadByte returns -1, so the stream must hold exactly this one message
		/// with nothing after it.
		/// </summary>
		public static LinkPlatformRequest Deserialize(Stream stream, LinkPlatformRequest instance)
		{
			instance.PartnerReferrer = string.Empty;
			while (true)
			{
				int num = stream.ReadByte();
				switch (num)
				{
					case -1:
						return instance;
					// Tag byte = field number << 3 | wire type, so 10 is field 1 with wire type 2
					// (length-delimited). If a Header already exists, the new data is merged into
					// it.
					case 10:
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						if (instance.Credentials == null)
						{
							instance.Credentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
						continue;
					case 24:
						// The varint is cast directly to the enum, so numbers with no named member
						// are stored unchanged.
						instance.ConnectionState = (ConnectionState)ProtocolParser.ReadUInt64(stream);
						continue;
					case 34:
						instance.CurrencyCode = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.Locale = ProtocolParser.ReadString(stream);
						continue;
					case 50:
						instance.AppID = ProtocolParser.ReadString(stream);
						continue;
					case 58:
						if (instance.MarketingData == null)
						{
							instance.MarketingData = Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.DeserializeLengthDelimited(stream, instance.MarketingData);
						continue;
					case 66:
						instance.PartnerReferrer = ProtocolParser.ReadString(stream);
						continue;
					case 72:
						instance.TimeZoneOffsetMinutes = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				// Reached for any tag not listed above, including multi-byte keys. ReadKey
				// rebuilds the full key from this first byte, and SkipKey consumes the value
				// according to its wire type.
				Key key = ProtocolParser.ReadKey((byte)num, stream);
				uint field = key.Field;
				if (field == 0)
				{
					break;
				}
				ProtocolParser.SkipKey(stream, key);
			}
			// Reached only through the break on field 0, which a valid stream never contains.
			throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
		}

		public static LinkPlatformRequest DeserializeLengthDelimited(Stream stream, LinkPlatformRequest instance)
		{
			instance.PartnerReferrer = string.Empty;
			// The end position is the prefix value plus the position just after the prefix. For
			// example, a prefix of 20 that leaves Position at 5 gives a limit of 25. The stream
			// must report Position.
			long num = (long)ProtocolParser.ReadUInt32(stream);
			num += stream.Position;
			while (true)
			{
				// Any read that ends beyond the limit (such as a nested field whose length runs
				// too far) lands past num and throws, instead of silently reading into the next
				// message.
				if (stream.Position >= num)
				{
					if (stream.Position == num)
					{
						return instance;
					}
					throw new ProtocolBufferException("Read past max limit");
				}
				int num2 = stream.ReadByte();
				switch (num2)
				{
					default:
					{
						// The stream ran out before the declared length was reached.
						if (num2 == -1)
						{
							throw new EndOfStreamException();
						}
						Key key = ProtocolParser.ReadKey((byte)num2, stream);
						uint field = key.Field;
						if (field == 0)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
					}
					case 10:
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						if (instance.Credentials == null)
						{
							instance.Credentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
						continue;
					case 24:
						instance.ConnectionState = (ConnectionState)ProtocolParser.ReadUInt64(stream);
						continue;
					case 34:
						instance.CurrencyCode = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.Locale = ProtocolParser.ReadString(stream);
						continue;
					case 50:
						instance.AppID = ProtocolParser.ReadString(stream);
						continue;
					case 58:
						if (instance.MarketingData == null)
						{
							instance.MarketingData = Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.DeserializeLengthDelimited(stream, instance.MarketingData);
						continue;
					case 66:
						instance.PartnerReferrer = ProtocolParser.ReadString(stream);
						continue;
					case 72:
						instance.TimeZoneOffsetMinutes = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
			}
		}

		/// <summary>
		/// Works like the length-delimited loop, but the caller supplies the byte count and no
		/// prefix is read from the stream.
		/// </summary>
		public static LinkPlatformRequest DeserializeLength(Stream stream, int length, LinkPlatformRequest instance)
		{
			instance.PartnerReferrer = string.Empty;
			long num = stream.Position + (long)length;
			while (true)
			{
				if (stream.Position >= num)
				{
					if (stream.Position == num)
					{
						return instance;
					}
					throw new ProtocolBufferException("Read past max limit");
				}
				int num2 = stream.ReadByte();
				switch (num2)
				{
					default:
					{
						if (num2 == -1)
						{
							throw new EndOfStreamException();
						}
						Key key = ProtocolParser.ReadKey((byte)num2, stream);
						uint field = key.Field;
						if (field == 0)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
						continue;
					}
					case 10:
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						if (instance.Credentials == null)
						{
							instance.Credentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
						continue;
					case 24:
						instance.ConnectionState = (ConnectionState)ProtocolParser.ReadUInt64(stream);
						continue;
					case 34:
						instance.CurrencyCode = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.Locale = ProtocolParser.ReadString(stream);
						continue;
					case 50:
						instance.AppID = ProtocolParser.ReadString(stream);
						continue;
					case 58:
						if (instance.MarketingData == null)
						{
							instance.MarketingData = Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.DeserializeLengthDelimited(stream);
							continue;
						}
						Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.DeserializeLengthDelimited(stream, instance.MarketingData);
						continue;
					case 66:
						instance.PartnerReferrer = ProtocolParser.ReadString(stream);
						continue;
					case 72:
						instance.TimeZoneOffsetMinutes = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
			}
		}
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		/// <summary>
		/// Writes the message body with no outer length prefix. The scratch buffer taken from the
		/// shared pool is reused for every nested message.
		/// </summary>
		public static void Serialize(Stream stream, LinkPlatformRequest instance)
		{
			var msField_1 = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			// 0xa is field 1, length-delimited. The nested message is first written into the
			// scratch buffer so its length can be written before its bytes.
			stream.WriteByte(0xa);
			// Clears whatever the previous nested field or previous user left in the pooled
			// buffer; without this the length and contents would include stale bytes.
			msField_1.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField_1, instance.Header);
			var bufferField_1 = (uint)msField_1.Length;
			ProtocolParser.WriteUInt32(stream, bufferField_1);
			msField_1.WriteTo(stream);
			if (instance.Credentials == null)
				throw new ProtocolBufferException("Credentials is required by the proto specification.");
			stream.WriteByte(0x12);
			msField_1.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(msField_1, instance.Credentials);
			var bufferField_2 = (uint)msField_1.Length;
			ProtocolParser.WriteUInt32(stream, bufferField_2);
			msField_1.WriteTo(stream);
			// Field 3 is always written, even when the value is zero. Field 9 below is treated the
			// same way.
			stream.WriteByte(0x18);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ConnectionState);
			// CurrencyCode, AppID and PartnerReferrer are written only when non-null; Locale has
			// no such check and is required.
			if (instance.CurrencyCode != null)
			{
				stream.WriteByte(0x22);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.CurrencyCode));
			}
			if (instance.Locale == null)
				throw new ProtocolBufferException("Locale is required by the proto specification.");
			stream.WriteByte(0x2a);
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Locale));
			if (instance.AppID != null)
			{
				stream.WriteByte(0x32);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.AppID));
			}
			if (instance.MarketingData != null)
			{
				stream.WriteByte(0x3a);
				msField_1.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Linkplatform.MarketingData.Serialize(msField_1, instance.MarketingData);
				var bufferField_3 = (uint)msField_1.Length;
				ProtocolParser.WriteUInt32(stream, bufferField_3);
				msField_1.WriteTo(stream);
			}
			// A deserialized message leaves this as "" rather than null, so writing it again
			// produces an empty field 8 (bytes 0x42 0x00).
			if (instance.PartnerReferrer != null)
			{
				stream.WriteByte(0x42);
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.PartnerReferrer));
			}
			stream.WriteByte(0x48);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TimeZoneOffsetMinutes);
			// Returns the scratch buffer to the pool so later Serialize calls can reuse it.
			ProtocolParser.Stack.Push(msField_1);
		}

		/// <summary>
		/// Serializes into a fresh MemoryStream and copies out its contents, with no length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(LinkPlatformRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Serializes to an array first so the byte count is known, then writes that count as a
		/// varint before the body. This is the format DeserializeLengthDelimited reads.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, LinkPlatformRequest instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
