/*
 * Holds three integer values of a protocol buffer message and converts them to and from the wire
 * format with the SilentOrbit ProtocolBuffers parser. Each public reader either creates an
 * instance or receives one, then funnels into one of three read loops. One loop reads to the end
 * of the stream, one reads a varint length prefix and then that many bytes, and one reads a length
 * the caller gives. Reading assigns into the instance, so fields missing from the input keep their
 * earlier values. Writing emits all three fields as varints, and the byte-array and
 * length-delimited writers wrap that one writer.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate
{
	public class LevelState : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		// value type field
		public int Ordinal { get; set; }

		// value type field
		public uint Score { get; set; }

		// value type field
		public int Stars { get; set; }

		/// <summary>
		/// Parses the buffer into this same object rather than a new one, so fields absent from the
		/// buffer keep whatever values they held before.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return LevelState.Deserialize(buffer, this);
		}

		public LevelState()
		{
		}

		/// <summary>
		/// Required by proto specification.
		/// </summary>
		public static LevelState Deserialize(Stream stream)
		{
			LevelState instance = new LevelState();
			LevelState.Deserialize(stream, instance);

			return instance;
		}

		public static LevelState DeserializeLengthDelimited(Stream stream)
		{
			LevelState instance = new LevelState();
			LevelState.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static LevelState DeserializeLength(Stream stream, int length)
		{
			LevelState instance = new LevelState();
			LevelState.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static LevelState Deserialize(byte[] buffer)
		{
			LevelState instance = new LevelState();
			using (var ms = new MemoryStream(buffer))
				LevelState.Deserialize(ms, instance);
			return instance;
		}

		public static LevelState Deserialize(byte[] buffer, LevelState instance)
		{
			using (var ms = new MemoryStream(buffer))
				LevelState.Deserialize(ms, instance);
			return instance;
		}

		public static LevelState Deserialize(Stream stream, LevelState instance)
		{
			// Treats the rest of the stream as one message, since only end of stream ends this
			// loop; any further data after the message would be read into it as well.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch(keyByte)
				{
					// Field numbers 1 to 3 with varint wire type each fit in one key byte, the
					// field number shifted left three bits: 1<<3 is 8, 2<<3 is 16 and 3<<3 is 24.
					case 8:
						// A negative value arrives as a ten-byte varint, and the int cast keeps
						// the low 32 bits, so -1 written by Serialize reads back as -1.
						instance.Ordinal = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Score = ProtocolParser.ReadUInt32(stream);
						continue;
					case 24:
						instance.Stars = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
				// Any other key byte, including the first byte of a multi-byte key, is rebuilt
				// into a full key and its value is skipped by wire type, so unknown fields are
				// passed over. Field 0 never occurs in valid input and signals a misaligned
				// stream.
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public static LevelState DeserializeLengthDelimited(Stream stream, LevelState instance)
		{
			// The length prefix counts the bytes after itself, so it is added to the position
			// reached once the prefix is read. A prefix of 0 stops at once with all fields
			// untouched. The stream must report Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Reading exactly to the limit ends the message. Overshooting means a value ran
				// across the boundary, and it is reported as an error instead of silently
				// consuming the next message's bytes.
				if(stream.Position >= limit)
				{
					if(stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch(keyByte)
				{
					case 8:
						instance.Ordinal = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Score = ProtocolParser.ReadUInt32(stream);
						continue;
					case 24:
						instance.Stars = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public static LevelState DeserializeLength(Stream stream, int length, LevelState instance)
		{
			// Unlike the delimited form, the caller supplies the length and the stream holds no
			// prefix.
			long limit = stream.Position + length;
			while (true)
			{
				if(stream.Position >= limit)
				{
					if(stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch(keyByte)
				{
					case 8:
						instance.Ordinal = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.Score = ProtocolParser.ReadUInt32(stream);
						continue;
					case 24:
						instance.Stars = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public byte[] ToBytes()
		{
			return LevelState.SerializeToBytes(this);
		}

		/// <summary>
		/// Required by proto specification.
		/// </summary>
		public static void Serialize(Stream stream, LevelState instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			//instance.Ordinal already has a value
			stream.WriteByte(8);
			// Every field is written even when zero, so the smallest message is six bytes. For
			// example, Ordinal 3, Score 150 and Stars 2 give 08 03 10 96 01 18 02, where 150 takes
			// two varint bytes.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Ordinal);

			//instance.Score already has a value
			stream.WriteByte(16);
			ProtocolParser.WriteUInt32(stream, instance.Score);

			//instance.Stars already has a value
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Stars);

			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(LevelState instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, LevelState instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			// Writes the byte count as a varint before the message so DeserializeLengthDelimited
			// can find where it ends.
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}

}
