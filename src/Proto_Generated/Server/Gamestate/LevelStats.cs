/*
 * Carries four integer counters of a protocol buffer message, numbered 1 to 4 and all varints,
 * between objects and bytes through the SilentOrbit ProtocolBuffers parser. Byte-array and
 * parameterless readers create an instance and hand it to one of three read loops. The loops
 * differ only in where they stop: at end of stream, at a varint length prefix, or at a
 * caller-given length. Each loop assigns into the given instance, so reading into an existing
 * object overwrites only the fields present in the input. Serialize writes every field in number
 * order, and SerializeToBytes and SerializeLengthDelimited build on it.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Echaplatformserver.Protobuf.Gamestate
{
	public class LevelStats : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		// value type field
		public int LevelOrder { get; set; }

		// value type field
		public int ConsecutiveLosses { get; set; }

		// value type field
		public int TotalLosses { get; set; }

		// value type field
		public int TotalWins { get; set; }

		/// <summary>
		/// Reads into this object instead of allocating one; the return value is the same instance,
		/// typed as the interface.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return LevelStats.Deserialize(buffer, this);
		}

		public LevelStats()
		{
		}

		/// <summary>
		/// Required by proto specification.
		/// </summary>
		public static LevelStats Deserialize(Stream stream)
		{
			LevelStats instance = new LevelStats();
			LevelStats.Deserialize(stream, instance);

			return instance;
		}

		public static LevelStats DeserializeLengthDelimited(Stream stream)
		{
			LevelStats instance = new LevelStats();
			LevelStats.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static LevelStats DeserializeLength(Stream stream, int length)
		{
			LevelStats instance = new LevelStats();
			LevelStats.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static LevelStats Deserialize(byte[] buffer)
		{
			LevelStats instance = new LevelStats();
			using (var ms = new MemoryStream(buffer))
				LevelStats.Deserialize(ms, instance);
			return instance;
		}

		public static LevelStats Deserialize(byte[] buffer, LevelStats instance)
		{
			using (var ms = new MemoryStream(buffer))
				LevelStats.Deserialize(ms, instance);
			return instance;
		}

		public static LevelStats Deserialize(Stream stream, LevelStats instance)
		{
			// With no length to stop at, the loop ends only when ReadByte returns -1. A stream
			// positioned mid-message yields whatever fields remain, and an empty stream leaves the
			// instance unchanged.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch(keyByte)
				{
					case 8:
						instance.LevelOrder = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ConsecutiveLosses = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.TotalLosses = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					// Key 32 is field 4 shifted left three bits with wire type 0. A key for field
					// 16 or higher needs two bytes and falls through to the generic path below.
					case 32:
						instance.TotalWins = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
				// Unmatched key bytes are rebuilt into a full key. A field number of 0 is rejected
				// because it cannot appear in valid input, and any other unknown field is skipped
				// by its wire type so later fields still line up.
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public static LevelStats DeserializeLengthDelimited(Stream stream, LevelStats instance)
		{
			// The prefix is read as an unsigned 32-bit varint and widened to long before the
			// current position is added, giving the absolute end offset. For example, a one-byte
			// prefix of 8 read at position 5 leaves position 6, so the limit is 14.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if(stream.Position >= limit)
				{
					if(stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				// Inside a bounded message the stream must not run out before the limit, so end of
				// stream here is an error rather than a normal stop.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch(keyByte)
				{
					case 8:
						instance.LevelOrder = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ConsecutiveLosses = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.TotalLosses = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.TotalWins = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public static LevelStats DeserializeLength(Stream stream, int length, LevelStats instance)
		{
			// The caller has already consumed any prefix and passes the byte count. A length of 0
			// ends the loop before any read. A negative length throws, because the position is
			// already past the limit.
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
						instance.LevelOrder = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16:
						instance.ConsecutiveLosses = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						instance.TotalLosses = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 32:
						instance.TotalWins = (int)ProtocolParser.ReadUInt64(stream);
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
			return LevelStats.SerializeToBytes(this);
		}

		/// <summary>
		/// Required by proto specification.
		/// </summary>
		public static void Serialize(Stream stream, LevelStats instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			//instance.LevelOrder already has a value
			stream.WriteByte(8);
			// Each count is cast to ulong before writing, so a negative count becomes a ten-byte
			// varint. Zero values are still written, giving a minimum encoding of eight bytes for
			// the four fields.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.LevelOrder);

			//instance.ConsecutiveLosses already has a value
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ConsecutiveLosses);

			//instance.TotalLosses already has a value
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TotalLosses);

			//instance.TotalWins already has a value
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TotalWins);

			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(LevelStats instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, LevelStats instance)
		{
			// The message is serialized fully into memory first because its length must be written
			// before its bytes.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}

}
