/*
 * Reads and writes two Protocol Buffers messages by hand: PlayerCredential holds two unsigned
 * integers, and PlayerData nests one PlayerCredential followed by two strings. Each class has
 * three ways to read. Plain Deserialize reads to the end of the stream. DeserializeLengthDelimited
 * first reads a varint byte count. DeserializeLength takes the count from the caller. Every read
 * overload merges into an existing instance, and the others just create one and delegate.
 * Serialize writes each field as a tag byte plus a value, and the length-delimited and byte-array
 * variants build on it. PlayerData nests a credential by serializing it into a pooled scratch
 * MemoryStream, which gives its length before the bytes are copied out.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Echaplatformserver.Protobuf.Common
{
	/// <summary>
	/// Both fields use the varint wire type, so tag bytes are the field number shifted left three
	/// bits: field 1 gives 8 and field 2 gives 16.
	/// </summary>
	public class PlayerCredential : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public PlayerCredential()
		{
		}

		public uint ServerId {
			get;
			set;
		}

		public uint PlayerId {
			get;
			set;
		}

		/// <summary>
		/// Fills this instance rather than a new one, so values not present in the buffer keep
		/// their current contents.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer)
		{
			return Deserialize (buffer, this);
		}

		/// <summary>
		/// Consumes the stream up to its end, so the stream must hold exactly one message with no
		/// length prefix.
		/// </summary>
		public static PlayerCredential Deserialize (Stream stream)
		{
			PlayerCredential instance = new PlayerCredential ();
			Deserialize (stream, instance);
			return instance;
		}

		public static PlayerCredential DeserializeLengthDelimited (Stream stream)
		{
			PlayerCredential instance = new PlayerCredential ();
			DeserializeLengthDelimited (stream, instance);
			return instance;
		}

		public static PlayerCredential DeserializeLength (Stream stream, int length)
		{
			PlayerCredential instance = new PlayerCredential ();
			DeserializeLength (stream, length, instance);
			return instance;
		}

		public static PlayerCredential Deserialize (byte[] buffer)
		{
			PlayerCredential instance = new PlayerCredential ();
			using (var ms = new MemoryStream (buffer))
				Deserialize (ms, instance);
			return instance;
		}

		public static PlayerCredential Deserialize (byte[] buffer, PlayerCredential instance)
		{
			using (var ms = new MemoryStream (buffer))
				Deserialize (ms, instance);
			return instance;
		}

		/// <summary>
		/// An empty stream breaks out at once and returns the instance untouched. Missing fields
		/// are not checked on read, and a repeated field simply overwrites the earlier value.
		/// </summary>
		public static PlayerCredential Deserialize (Stream stream, PlayerCredential instance)
		{
			while (true) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					break;
				
				switch (keyByte) {
				
				// 8 is (1 << 3) | 0, meaning field 1 with wire type varint, so the value follows
				// as a varint.
				case 8:
					instance.ServerId = ProtocolParser.ReadUInt32 (stream);
					continue;
				case 16:
					instance.PlayerId = ProtocolParser.ReadUInt32 (stream);
					continue;
				
				default:
					{
						// Any other byte is decoded as a full key, which may span several bytes.
						// Field 0 is not a legal protobuf field number, so it points to a corrupt
						// stream; any other unknown field is skipped according to its wire type.
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			return instance;
		}

		public static PlayerCredential DeserializeLengthDelimited (Stream stream, PlayerCredential instance)
		{
			// The prefix is a byte count relative to the current position, so it is turned into an
			// absolute end offset. For example, a prefix of 5 read from offset 0 leaves Position
			// at 1, giving an end of 6. Reading Position means the stream must support it.
			long length = (long)ProtocolParser.ReadUInt32 (stream);
			length += stream.Position;
			while (stream.Position < length) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					throw new EndOfStreamException ();
				switch (keyByte) {
				
				case 8:
					instance.ServerId = ProtocolParser.ReadUInt32 (stream);
					continue;
				case 16:
					instance.PlayerId = ProtocolParser.ReadUInt32 (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			// The loop stops as soon as Position reaches or passes the end. A field whose value
			// runs past the declared length leaves Position beyond the end, and this check rejects
			// that.
			if (stream.Position != length)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
			return instance;
		}

		public static PlayerCredential DeserializeLength (Stream stream, int length, PlayerCredential instance)
		{
			// With a length of 0 the loop never runs and the instance returns unchanged. A
			// negative length puts the end behind Position, so the final check throws.
			long endPosition = stream.Position + length;
			while (stream.Position < endPosition) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					throw new EndOfStreamException ();
				switch (keyByte) {
				
				case 8:
					instance.ServerId = ProtocolParser.ReadUInt32 (stream);
					continue;
				case 16:
					instance.PlayerId = ProtocolParser.ReadUInt32 (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			if (stream.Position != endPosition)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
			return instance;
		}

		//-------------------
		//normal serializer
		public byte[] ToBytes ()
		{
			return SerializeToBytes (this);
		}

		public static void Serialize (Stream stream, PlayerCredential instance)
		{
			MemoryStream msField = ProtocolParser.Stack.Pop ();

			//ServerId Field ServerId 1 required
			stream.WriteByte (8);
			// ServerId = 300 is written as the varint AC 02, so a credential {300, 5} serializes
			// to the five bytes 08 AC 02 10 05.
			ProtocolParser.WriteUInt32 (stream, instance.ServerId);

			//PlayerId Field PlayerId 2 required
			stream.WriteByte (16);
			ProtocolParser.WriteUInt32 (stream, instance.PlayerId);

			ProtocolParser.Stack.Push (msField);
		}

		/// <summary>
		/// The bytes come from a fresh MemoryStream, so the caller owns the returned array.
		/// </summary>
		public static byte[] SerializeToBytes (PlayerCredential instance)
		{
			using (var ms = new MemoryStream ()) {
				Serialize (ms, instance);
				return ms.ToArray ();
			}
		}

		public static void SerializeLengthDelimited (Stream stream, PlayerCredential instance)
		{
			byte[] data = SerializeToBytes (instance);
			// The whole message is buffered first so that its byte count can be written before it.
			// For the {300, 5} example this writes 05 and then the five bytes.
			ProtocolParser.WriteUInt32 (stream, (uint)data.Length);
			stream.Write (data, 0, data.Length);
		}
	}

	/// <summary>
	/// The credential is field 1 with length-delimited wire type (tag 10). The strings are fields 2
	/// and 3 (tags 18 and 26).
	/// </summary>
	public class PlayerData : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public PlayerData ()
		{
		}

		public PlayerCredential PelsaliaPlayerCredentials {
			get;
			set;
		}

		public string UnusedField1 {
			get;
			set;
		}

		public string UnusedField2 {
			get;
			set;
		}

		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer)
		{
			return Deserialize (buffer, this);
		}

		public static PlayerData Deserialize (Stream stream)
		{
			PlayerData instance = new PlayerData ();
			Deserialize (stream, instance);
			return instance;
		}

		public static PlayerData DeserializeLengthDelimited (Stream stream)
		{
			PlayerData instance = new PlayerData ();
			DeserializeLengthDelimited (stream, instance);
			return instance;
		}

		public static PlayerData DeserializeLength (Stream stream, int length)
		{
			PlayerData instance = new PlayerData ();
			DeserializeLength (stream, length, instance);
			return instance;
		}

		public static PlayerData Deserialize (byte[] buffer)
		{
			PlayerData instance = new PlayerData ();
			using (var ms = new MemoryStream (buffer))
				Deserialize (ms, instance);
			return instance;
		}

		public static PlayerData Deserialize (byte[] buffer, PlayerData instance)
		{
			using (var ms = new MemoryStream (buffer))
				Deserialize (ms, instance);
			return instance;
		}

		public static PlayerData Deserialize (Stream stream, PlayerData instance)
		{
			while (true) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					break;
				
				switch (keyByte) {
				
				// A nested credential is length-prefixed. If one already exists it is read into
				// that object, so later occurrences merge field by field instead of replacing it.
				case 10:
					if (instance.PelsaliaPlayerCredentials == null)
						instance.PelsaliaPlayerCredentials = PlayerCredential.DeserializeLengthDelimited (stream);
					else
						PlayerCredential.DeserializeLengthDelimited (stream, instance.PelsaliaPlayerCredentials);
					continue;
				case 18:
					// Tag 18 is (2 << 3) | 2, a length-prefixed UTF-8 string. A later occurrence
					// replaces the earlier string.
					instance.UnusedField1 = ProtocolParser.ReadString (stream);
					continue;
				case 26:
					instance.UnusedField2 = ProtocolParser.ReadString (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			return instance;
		}

		public static PlayerData DeserializeLengthDelimited (Stream stream, PlayerData instance)
		{
			long length = (long)ProtocolParser.ReadUInt32 (stream);
			length += stream.Position;
			while (stream.Position < length) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					throw new EndOfStreamException ();
				switch (keyByte) {
				
				case 10:
					if (instance.PelsaliaPlayerCredentials == null)
						instance.PelsaliaPlayerCredentials = PlayerCredential.DeserializeLengthDelimited (stream);
					else
						PlayerCredential.DeserializeLengthDelimited (stream, instance.PelsaliaPlayerCredentials);
					continue;
				case 18:
					instance.UnusedField1 = ProtocolParser.ReadString (stream);
					continue;
				case 26:
					instance.UnusedField2 = ProtocolParser.ReadString (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			if (stream.Position != length)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
			return instance;
		}

		public static PlayerData DeserializeLength (Stream stream, int length, PlayerData instance)
		{
			long endPosition = stream.Position + length;
			while (stream.Position < endPosition) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					throw new EndOfStreamException ();
				switch (keyByte) {
				
				case 10:
					if (instance.PelsaliaPlayerCredentials == null)
						instance.PelsaliaPlayerCredentials = PlayerCredential.DeserializeLengthDelimited (stream);
					else
						PlayerCredential.DeserializeLengthDelimited (stream, instance.PelsaliaPlayerCredentials);
					continue;
				case 18:
					instance.UnusedField1 = ProtocolParser.ReadString (stream);
					continue;
				case 26:
					instance.UnusedField2 = ProtocolParser.ReadString (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			if (stream.Position != endPosition)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
			return instance;
		}

		//-------------------
		//normal serializer
		public byte[] ToBytes ()
		{
			return SerializeToBytes (this);
		}

		public static void Serialize (Stream stream, PlayerData instance)
		{
			// The scratch stream comes from a shared pool. The nested PlayerCredential.Serialize
			// pops a separate one of its own, so the two do not overwrite each other.
			MemoryStream msField = ProtocolParser.Stack.Pop ();

			//PelsaliaPlayerCredentials Field PelsaliaPlayerCredentials 1 required
			if (instance.PelsaliaPlayerCredentials == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("PelsaliaPlayerCredentials is required by the proto specification.");
			stream.WriteByte (10);
			// Pooled streams keep bytes from earlier use, so the buffer is cleared before the
			// nested message is written into it.
			msField.SetLength (0);
			PlayerCredential.Serialize (msField, instance.PelsaliaPlayerCredentials);
			// The nested length is known only after serializing into the scratch buffer. The
			// buffer is needed because the varint length must be written before the bytes.
			uint msfieldLength1 = (uint)msField.Length;
			ProtocolParser.WriteUInt32 (stream, msfieldLength1);
			msField.WriteTo (stream);

			//UnusedField1 Field UnusedField1 2 required
			if (instance.UnusedField1 == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("UnusedField1 is required by the proto specification.");
			stream.WriteByte (18);
			// WriteBytes writes a varint byte count and then the bytes. For example, "ab" becomes
			// 12 02 61 62, and an empty string becomes 12 00.
			ProtocolParser.WriteBytes (stream, global::System.Text.Encoding.UTF8.GetBytes (instance.UnusedField1));

			//UnusedField2 Field UnusedField2 3 required
			if (instance.UnusedField2 == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("UnusedField2 is required by the proto specification.");
			stream.WriteByte (26);
			ProtocolParser.WriteBytes (stream, global::System.Text.Encoding.UTF8.GetBytes (instance.UnusedField2));

			// Returns the scratch buffer to the pool so that later Serialize calls can reuse it.
			ProtocolParser.Stack.Push (msField);
		}

		public static byte[] SerializeToBytes (PlayerData instance)
		{
			using (var ms = new MemoryStream ()) {
				Serialize (ms, instance);
				return ms.ToArray ();
			}
		}

		public static void SerializeLengthDelimited (Stream stream, PlayerData instance)
		{
			byte[] data = SerializeToBytes (instance);
			ProtocolParser.WriteUInt32 (stream, (uint)data.Length);
			stream.Write (data, 0, data.Length);
		}
	}
}
