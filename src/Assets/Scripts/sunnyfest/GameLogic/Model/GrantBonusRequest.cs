/*
 * Encodes and decodes a client request asking for one of two bonuses, carrying the required
 * request header and a bonus kind. Decoding runs through three loops that differ only in where
 * they stop: the end of the stream, a varint length prefix, or a length the caller gives. Each
 * loop dispatches on the key byte and skips unknown fields. Serialize writes the header through a
 * pooled MemoryStream so its length can come first, then writes the bonus as a varint; the
 * byte-array and length-prefixed forms both build on Serialize.
 */
#pragma warning disable 0414
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Example
{
	public class GrantBonusRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
        /// <summary>
        /// These numbers are what travel on the wire: MAP_REWARD is 0 and FIRST_SESSION_REWARD is
        /// 1.
        /// </summary>
        public enum Bonus
        {
            MAP_REWARD = 0,
            FIRST_SESSION_REWARD = 1,
        }
        
		public GrantBonusRequest()
		{
		}
        
        /// <summary>
        /// The required client request header.
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }
        /// <summary>
        /// A new instance holds MAP_REWARD, the enum's zero value, until the field is set or
        /// decoded.
        /// </summary>
        public GrantBonusRequest.Bonus bonus { get; set; }

		/// <summary>
		/// Decodes the whole buffer into this instance and returns it, so fields missing from the
		/// buffer keep their current values.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}

		public static GrantBonusRequest Deserialize(Stream stream)
		{
			GrantBonusRequest instance = new GrantBonusRequest();
			Deserialize(stream, instance);
			return instance;
		}

		public static GrantBonusRequest DeserializeLengthDelimited(Stream stream)
		{
			GrantBonusRequest instance = new GrantBonusRequest();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static GrantBonusRequest DeserializeLength(Stream stream, int length)
		{
			GrantBonusRequest instance = new GrantBonusRequest();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static GrantBonusRequest Deserialize(byte[] buffer)
		{
			GrantBonusRequest instance = new GrantBonusRequest();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static GrantBonusRequest Deserialize(byte[] buffer, GrantBonusRequest instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static GrantBonusRequest Deserialize(Stream stream, GrantBonusRequest instance)
		{
			// No field is reset before decoding, so a reused instance keeps its earlier bonus and
			// header when the input lacks them.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// Key 10 is field 1, length-delimited (the header); key 16 below is field 2 as
					// a varint (2 << 3 | 0).
					case 10:
						if(instance.Header == null) instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						// The cast does not check the number against the two declared members.
						instance.bonus = (GrantBonusRequest.Bonus)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// Any key that is not a known single-byte tag is fully decoded here; field
						// 0 is rejected, and other fields are skipped by their wire type.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static GrantBonusRequest DeserializeLengthDelimited(Stream stream, GrantBonusRequest instance)
		{
			// The limit is the prefix plus the position after it; with a prefix of 4 read at
			// position 2, decoding must stop exactly at 6.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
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
				// The stream ending before the limit means the message was cut short.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						if(instance.Header == null) instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.bonus = (GrantBonusRequest.Bonus)ProtocolParser.ReadUInt64(stream);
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

		public static GrantBonusRequest DeserializeLength(Stream stream, int length, GrantBonusRequest instance)
		{
			// Uses the caller's byte count in place of a prefix; ending past the limit throws just
			// as in the prefixed form.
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
					throw new System.IO.EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						if(instance.Header == null) instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.bonus = (GrantBonusRequest.Bonus)ProtocolParser.ReadUInt64(stream);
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

		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		public static void Serialize(Stream stream, GrantBonusRequest instance)
		{
			// The pooled stream holds the encoded header so its length can be written before it,
			// and it is pushed back at the end.
			var ms = ProtocolParser.Stack.Pop();

			// A missing header throws before any byte is written.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(0x0A);
			ms.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(ms, instance.Header);
			uint Headerlength = (uint)ms.Length;
			ProtocolParser.WriteUInt32(stream, Headerlength);
			ms.WriteTo(stream);
			// The bonus is always written, including MAP_REWARD; FIRST_SESSION_REWARD encodes as
			// 0x10 0x01.
			stream.WriteByte(0x10);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.bonus);
			ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(GrantBonusRequest instance)
		{
			// A fresh MemoryStream gathers the output, and ToArray copies out exactly the bytes
			// written.
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, GrantBonusRequest instance)
		{
			// Encodes to an array first so the length prefix can be written ahead of the data.
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
