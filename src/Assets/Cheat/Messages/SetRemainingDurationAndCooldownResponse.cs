/*
 * Reads and writes a protocol buffer response whose only known field is a nested response header,
 * using the SilentOrbit parser helpers. Every byte-array, stream and length-bounded entry point
 * ends in one of two read loops: one runs until the stream ends, and the other stops at a byte
 * limit it computes first. Serialize encodes the header into a pooled scratch stream so it knows
 * the header's size before copying it out, and the byte-array and length-prefixed writers wrap
 * Serialize.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Setremainingdurationandcooldown
{
	public class SetRemainingDurationAndCooldownResponse : IProtoBuf
	{
		public SetRemainingDurationAndCooldownResponse()
		{
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

		/// <summary>
		/// Fills this same object and returns it, so fields already set are merged with the decoded
		/// data rather than cleared.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return SetRemainingDurationAndCooldownResponse.Deserialize(buffer, this);
		}

		public static SetRemainingDurationAndCooldownResponse Deserialize(Stream stream)
		{
			var instance = new SetRemainingDurationAndCooldownResponse();
			Deserialize(stream, instance);
			return instance;
		}

		public static SetRemainingDurationAndCooldownResponse DeserializeLengthDelimited(Stream stream)
		{
			var instance = new SetRemainingDurationAndCooldownResponse();
			SetRemainingDurationAndCooldownResponse.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static SetRemainingDurationAndCooldownResponse DeserializeLength(Stream stream, int length)
		{
			var instance = new SetRemainingDurationAndCooldownResponse();
			SetRemainingDurationAndCooldownResponse.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static SetRemainingDurationAndCooldownResponse Deserialize(byte[] buffer)
		{
			var instance = new SetRemainingDurationAndCooldownResponse();
			using (var ms = new MemoryStream(buffer))
				SetRemainingDurationAndCooldownResponse.Deserialize(ms, instance);
			return instance;
		}

		public static SetRemainingDurationAndCooldownResponse Deserialize(byte[] buffer, SetRemainingDurationAndCooldownResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				SetRemainingDurationAndCooldownResponse.Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Reads keys until ReadByte returns -1, so the whole rest of the stream is treated as one
		/// message; an empty stream leaves the instance unchanged.
		/// </summary>
		public static SetRemainingDurationAndCooldownResponse Deserialize(Stream stream, SetRemainingDurationAndCooldownResponse instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// Key 10 is field 1 with wire type 2, since (1 << 3) | 2 = 10, so a
					// length-prefixed header follows; a second header is merged into the existing
					// one instead of replacing it.
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					default:
						// Any other first byte is decoded as a full key, which may span more
						// bytes, and its value is skipped so unknown fields do not stop the read.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}

		public static SetRemainingDurationAndCooldownResponse DeserializeLengthDelimited(Stream stream, SetRemainingDurationAndCooldownResponse instance)
		{
			long length = (long)ProtocolParser.ReadUInt32(stream);
			return SetRemainingDurationAndCooldownResponse.DeserializeLength(stream, (int)length, instance);
		}

		/// <summary>
		/// Needs a seekable stream because the end is computed from Position; with Position 20 and
		/// length 7 the limit is 27, and the loop ends only on reaching exactly 27.
		/// </summary>
		public static SetRemainingDurationAndCooldownResponse DeserializeLength(Stream stream, int length, SetRemainingDurationAndCooldownResponse instance)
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
				// Running out of data inside the declared length is an error here, unlike the
				// unbounded loop, where end of stream ends the message.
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

		public byte[] ToBytes() { return SetRemainingDurationAndCooldownResponse.SerializeToBytes(this); }
		public static void Serialize(Stream stream, SetRemainingDurationAndCooldownResponse instance)
		{
			var msInstanceHeader = ProtocolParser.Stack.Pop();
			// The header is optional in this message: with no header nothing is written and the
			// message encodes to zero bytes.
			if (instance.Header != null)
			{
				stream.WriteByte(10);
				// Cleared first because the pooled stream may still hold bytes from an earlier
				// use.
				msInstanceHeader.SetLength(0L);
				Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msInstanceHeader, instance.Header);
				// The size must be known before the bytes are copied because the length prefix
				// comes first; a 7-byte header is written as 10, 7, then the 7 bytes.
				uint sizeInstanceHeader = (uint)msInstanceHeader.Length;
				ProtocolParser.WriteUInt32(stream, sizeInstanceHeader);
				msInstanceHeader.WriteTo(stream);
			}
			ProtocolParser.Stack.Push(msInstanceHeader);
		}

		public static byte[] SerializeToBytes(SetRemainingDurationAndCooldownResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				SetRemainingDurationAndCooldownResponse.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes the byte count as a varint ahead of the body so DeserializeLengthDelimited can
		/// stop at this message's end.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, SetRemainingDurationAndCooldownResponse instance)
		{
			byte[] buffer = SetRemainingDurationAndCooldownResponse.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
}
