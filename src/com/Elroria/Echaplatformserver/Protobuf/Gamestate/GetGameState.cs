/*
 * Models a player's game state as a protobuf message with eleven fields: three unsigned and two
 * signed integers, five repeated nested lists and one nested DailyBonus. It converts this to and
 * from the wire format with SilentOrbit.ProtocolBuffers. The three Deserialize variants share one
 * switch on the key byte and differ only in their stop condition: end of stream, a varint length
 * prefix, or a length the caller gives. Deserializing merges into an existing instance: scalars
 * are overwritten, repeated items are appended and DailyBonus is merged in place. Serialize writes
 * the fields in field-number order and requires DailyBonus to be set.
 */
using System.Collections.Generic;
using System.IO;
using Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist;
using Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate;

namespace Com.Elroria.Echaplatformserver.Protobuf.Gamestate
{
	public class GameState : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public GameState() {}
		private uint _lives;
		public uint Lives
		{
			get { return _lives; }
			set { _lives = value; }
		}
		private uint _livesCounterStartTimestamp;
		public uint LivesCounterStartTimestamp
		{
			get { return _livesCounterStartTimestamp; }
			set { _livesCounterStartTimestamp = value; }
		}
		/// <summary>
		/// Repeated field 3. The constructor leaves it null, but every Deserialize path creates it
		/// before reading, and Serialize skips it when it is null.
		/// </summary>
		private global::System.Collections.Generic.List<global::Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState> _completedLevels;
		public System.Collections.Generic.List<global::Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState> CompletedLevels
		{
			get { return _completedLevels; }
			set { _completedLevels = value; }
		}
  
		private uint _xp;
		public uint Xp
		{
			get { return _xp; }
			set { _xp = value; }
		}
		private global::System.Collections.Generic.List<Booster> _boosters;
		public System.Collections.Generic.List<Booster> Boosters
		{
			get { return _boosters; }
			set { _boosters = value; }
		}
  
		/// <summary>
		/// Field 6. It is written through a cast to ulong, so a negative value takes the full
		/// ten-byte varint. Reading casts the 64-bit value back to int; for example, -1 goes out as
		/// 0xFFFFFFFFFFFFFFFF and comes back as -1.
		/// </summary>
		private int _unlimitedLivesTimestamp;
		public int UnlimitedLivesTimestamp
		{
			get { return _unlimitedLivesTimestamp; }
			set { _unlimitedLivesTimestamp = value; }
		}
		private global::System.Collections.Generic.List<Gamestate.FriendGateData> _friendGates;
		public System.Collections.Generic.List<Gamestate.FriendGateData> FriendGates
		{
			get { return _friendGates; }
			set { _friendGates = value; }
		}
  
		private global::System.Collections.Generic.List<Gamestate.LevelStats> _levelStats;
		public System.Collections.Generic.List<Gamestate.LevelStats> LevelStats
		{
			get { return _levelStats; }
			set { _levelStats = value; }
		}
  
		/// <summary>
		/// Field 9 is required on output: Serialize throws ProtocolBufferException when it is null.
		/// A parsed message without key 74 still leaves it null.
		/// </summary>
		private Gamestate.DailyBonus _dailyBonus = null;
		public Gamestate.DailyBonus DailyBonus
		{
			get { return _dailyBonus; }
			set { _dailyBonus = value; }
		}
		/// <summary>
		/// Field 10, encoded like UnlimitedLivesTimestamp as a 64-bit varint cast to and from int.
		/// </summary>
		private int _unlimitedLivesSeconds;
		public int UnlimitedLivesSeconds
		{
			get { return _unlimitedLivesSeconds; }
			set { _unlimitedLivesSeconds = value; }
		}
		private global::System.Collections.Generic.List<global::Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest> _quests;
		public System.Collections.Generic.List<global::Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest> Quests
		{
			get { return _quests; }
			set { _quests = value; }
		}
  
		
		/// <summary>Parses the binary stream and merges the information into this instance</summary>
		/// <returns>itself</returns>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		/// <summary>
		/// Reads the stream to its end. Use the length-bounded readers when more data follows the
		/// message.
		/// </summary>
		public static GameState Deserialize(Stream stream)
		{
			GameState instance = new GameState();
			Deserialize(stream, instance);
			return instance;
		}

		public static GameState DeserializeLengthDelimited(Stream stream)
		{
			GameState instance = new GameState();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static GameState DeserializeLength(Stream stream, int length)
		{
			GameState instance = new GameState();
			DeserializeLength(stream, length, instance);
			return instance;
		}
				
		public static GameState Deserialize(byte[] buffer)
		{
			return Deserialize(buffer, new GameState());
		}
		
		/// <summary>
		/// The MemoryStream only wraps buffer for the read and is disposed afterwards. The given
		/// instance is merged into and returned.
		/// </summary>
		public static GameState Deserialize(byte[] buffer, GameState instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
			    return Deserialize(ms, instance);
		}
		
		/// <summary>
		/// Lists are created only when null. An instance that already holds items therefore has the
		/// parsed ones appended, not replaced; for example, merging two buffers that each hold one
		/// booster leaves two in Boosters.
		/// </summary>
		public static GameState Deserialize(Stream stream, GameState instance)
		{
			if(instance.CompletedLevels == null)
				instance.CompletedLevels = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState>();
			if(instance.Boosters == null)
				instance.Boosters = new System.Collections.Generic.List<Booster>();
			if(instance.FriendGates == null)
				instance.FriendGates = new System.Collections.Generic.List<Gamestate.FriendGateData>();
			if(instance.LevelStats == null)
				instance.LevelStats = new System.Collections.Generic.List<Gamestate.LevelStats>();
			if(instance.Quests == null)
				instance.Quests = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest>();
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					// Each case matches the one-byte key (field << 3) | wire type. Keys 8, 16, 32,
					// 48 and 80 are varints for fields 1, 2, 4, 6 and 10; the rest are
					// length-delimited messages. If a scalar key appears twice, the later value
					// overwrites the earlier one.
					case 8:
						instance.Lives = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 16:
						instance.LivesCounterStartTimestamp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 26:
						// Each occurrence of key 26 adds one LevelState. The nested reader reads
						// its own length prefix.
						instance.CompletedLevels.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream));
						continue;
					case 32:
						instance.Xp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 42:
						instance.Boosters.Add(Booster.DeserializeLengthDelimited(stream));
						continue;
					case 48:
						// Read as 64 bits because Serialize writes the int sign-extended to ulong.
						// The unchecked cast keeps the low 32 bits.
						instance.UnlimitedLivesTimestamp = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 58:
						instance.FriendGates.Add(Gamestate.FriendGateData.DeserializeLengthDelimited(stream));
						continue;
					case 66:
						instance.LevelStats.Add(Gamestate.LevelStats.DeserializeLengthDelimited(stream));
						continue;
					case 74:
						// A second occurrence of field 9 merges into the existing DailyBonus
						// instead of replacing it.
						if(instance.DailyBonus == null)
							instance.DailyBonus = Gamestate.DailyBonus.DeserializeLengthDelimited(stream);
						else
							Gamestate.DailyBonus.DeserializeLengthDelimited(stream, instance.DailyBonus);
						continue;
					case 80:
						instance.UnlimitedLivesSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 90:
						instance.Quests.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.DeserializeLengthDelimited(stream));
						continue;
					default:
						// Keys not listed above are decoded here, including field numbers over 15
						// that need more than one byte. Field 0 is rejected, and other unknown
						// fields are skipped and not stored.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
											
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			
			return instance;
		}
		
		
		/// <summary>
		/// Bounded by a varint length prefix, which is read first. The stream must support reading
		/// Position.
		/// </summary>
		public static GameState DeserializeLengthDelimited(Stream stream, GameState instance)
		{
			if(instance.CompletedLevels == null)
				instance.CompletedLevels = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState>();
			if(instance.Boosters == null)
				instance.Boosters = new System.Collections.Generic.List<Booster>();
			if(instance.FriendGates == null)
				instance.FriendGates = new System.Collections.Generic.List<Gamestate.FriendGateData>();
			if(instance.LevelStats == null)
				instance.LevelStats = new System.Collections.Generic.List<Gamestate.LevelStats>();
			if(instance.Quests == null)
				instance.Quests = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest>();
			// limit becomes the absolute end position. For example, a prefix of 20 that ends at
			// Position 4 gives 24.
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					// Stopping exactly at the limit is the normal end. Going past it means a
					// nested message ran over this message's declared length.
					if (stream.Position == limit)
						break;
					else
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				// Running out of bytes before the limit means the input is cut short; this is not
				// the normal stop it is in the unbounded reader.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 8:
						instance.Lives = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 16:
						instance.LivesCounterStartTimestamp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 26:
						instance.CompletedLevels.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream));
						continue;
					case 32:
						instance.Xp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 42:
						instance.Boosters.Add(Booster.DeserializeLengthDelimited(stream));
						continue;
					case 48:
						instance.UnlimitedLivesTimestamp = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 58:
						instance.FriendGates.Add(Gamestate.FriendGateData.DeserializeLengthDelimited(stream));
						continue;
					case 66:
						instance.LevelStats.Add(Gamestate.LevelStats.DeserializeLengthDelimited(stream));
						continue;
					case 74:
						if(instance.DailyBonus == null)
							instance.DailyBonus = Gamestate.DailyBonus.DeserializeLengthDelimited(stream);
						else
							Gamestate.DailyBonus.DeserializeLengthDelimited(stream, instance.DailyBonus);
						continue;
					case 80:
						instance.UnlimitedLivesSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 90:
						instance.Quests.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.DeserializeLengthDelimited(stream));
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
											
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			
			return instance;
		}
		
		/// <summary>
		/// Same loop as DeserializeLengthDelimited, but the caller supplies the byte count.
		/// </summary>
		public static GameState DeserializeLength(Stream stream, int length, GameState instance)
		{
			if(instance.CompletedLevels == null)
				instance.CompletedLevels = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState>();
			if(instance.Boosters == null)
				instance.Boosters = new System.Collections.Generic.List<Booster>();
			if(instance.FriendGates == null)
				instance.FriendGates = new System.Collections.Generic.List<Gamestate.FriendGateData>();
			if(instance.LevelStats == null)
				instance.LevelStats = new System.Collections.Generic.List<Gamestate.LevelStats>();
			if(instance.Quests == null)
				instance.Quests = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest>();
			// No length prefix is read from the stream here.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 8:
						instance.Lives = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 16:
						instance.LivesCounterStartTimestamp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 26:
						instance.CompletedLevels.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream));
						continue;
					case 32:
						instance.Xp = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
						continue;
					case 42:
						instance.Boosters.Add(Booster.DeserializeLengthDelimited(stream));
						continue;
					case 48:
						instance.UnlimitedLivesTimestamp = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 58:
						instance.FriendGates.Add(Gamestate.FriendGateData.DeserializeLengthDelimited(stream));
						continue;
					case 66:
						instance.LevelStats.Add(Gamestate.LevelStats.DeserializeLengthDelimited(stream));
						continue;
					case 74:
						if(instance.DailyBonus == null)
							instance.DailyBonus = Gamestate.DailyBonus.DeserializeLengthDelimited(stream);
						else
							Gamestate.DailyBonus.DeserializeLengthDelimited(stream, instance.DailyBonus);
						continue;
					case 80:
						instance.UnlimitedLivesSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
						continue;
					case 90:
						instance.Quests.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.DeserializeLengthDelimited(stream));
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
											
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			
			return instance;
		}
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, GameState instance)
		{
			// One scratch buffer from ProtocolParser.Stack is shared by all nested messages. It is
			// cleared with SetLength(0) before each use and pushed back on the stack at the end.
			MemoryStream ms = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// Scalar fields are always written, even when zero. Each of the five integer fields
			// therefore costs at least two bytes: a key byte plus one varint byte.
			stream.WriteByte(0x08);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Lives);
			stream.WriteByte(0x10);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.LivesCounterStartTimestamp);
			// A null list writes nothing, the same as an empty one. Each element gets its own key
			// byte 0x1a and its own length prefix.
			if(instance.CompletedLevels != null)
			{
				foreach(global::Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState i in instance.CompletedLevels)
				{
					stream.WriteByte(0x1a);
					ms.SetLength(0);
					// The element is serialized into the scratch buffer first, because its length
					// must be written before its bytes.
					global::Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.Serialize(ms, i);
					uint msLen = (uint)ms.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
					ms.WriteTo(stream);
				}
			}
			
			stream.WriteByte(0x20);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.Xp);
			if(instance.Boosters != null)
			{
				foreach(Booster i in instance.Boosters)
				{
					stream.WriteByte(0x2a);
					ms.SetLength(0);
					Booster.Serialize(ms, i);
					uint msLen = (uint)ms.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
					ms.WriteTo(stream);
				}
			}
			
			stream.WriteByte(0x30);
			// The cast sign-extends negative values, so -1 becomes a ten-byte varint. The readers
			// cast it back to int.
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.UnlimitedLivesTimestamp);
			if(instance.FriendGates != null)
			{
				foreach(Gamestate.FriendGateData i in instance.FriendGates)
				{
					stream.WriteByte(0x3a);
					ms.SetLength(0);
					Gamestate.FriendGateData.Serialize(ms, i);
					uint msLen = (uint)ms.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
					ms.WriteTo(stream);
				}
			}
			
			if(instance.LevelStats != null)
			{
				foreach(Gamestate.LevelStats i in instance.LevelStats)
				{
					stream.WriteByte(0x42);
					ms.SetLength(0);
					Gamestate.LevelStats.Serialize(ms, i);
					uint msLen = (uint)ms.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
					ms.WriteTo(stream);
				}
			}
			
			// DailyBonus is the only field checked for presence. If it is null, this throws before
			// field 9 is written, after fields 1 to 8 have already gone to the stream.
			if (instance.DailyBonus == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("DailyBonus is required by the proto specification.");			stream.WriteByte(0x4a);
			ms.SetLength(0);
			Gamestate.DailyBonus.Serialize(ms, instance.DailyBonus);
			uint DailyBonusLen = (uint)ms.Length;
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, DailyBonusLen);
			ms.WriteTo(stream);
			
			// Field 10 follows, encoded the same way as field 6.
			stream.WriteByte(0x50);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.UnlimitedLivesSeconds);
			if(instance.Quests != null)
			{
				foreach(global::Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest i in instance.Quests)
				{
					stream.WriteByte(0x5a);
					ms.SetLength(0);
					global::Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.Serialize(ms, i);
					uint msLen = (uint)ms.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
					ms.WriteTo(stream);
				}
			}
			
			// Pushes the scratch buffer back on the stack so later serializations can reuse it.
			SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(GameState instance)
		{
			// Uses a new MemoryStream, separate from the scratch buffer that Serialize takes from
			// the stack.
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}


		public static void SerializeLengthDelimited(Stream stream, GameState instance)
		{
			// Writes the varint byte count and then the message bytes, the framing that
			// DeserializeLengthDelimited expects.
			byte[] buffer = SerializeToBytes(instance);
			uint bufferLength = (uint)buffer.Length;
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, bufferLength);
			stream.Write(buffer, 0, buffer.Length);
		}
	}	
}
