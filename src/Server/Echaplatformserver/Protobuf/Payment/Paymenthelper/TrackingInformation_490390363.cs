/*
 * Reads and writes a two-field protocol buffer message: field 1 holds an unsigned 32-bit varint
 * and field 2 holds a UTF-8 string. Like the request class, it offers deserialization to end of
 * stream, up to a varint length prefix, or up to a length the caller gives, and each path matches
 * single-byte keys and skips unknown fields. Serialization always writes field 1 and writes field
 * 2 only when the string is non-null.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper
{
	public class TrackingInformation : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public TrackingInformation() {}
		
		/// <summary>
		/// Backing field for field 1; it defaults to 0, and that 0 is still written when
		/// serializing.
		/// </summary>
		private uint _TrackingId;
		public uint TrackingId
		{
			get { return _TrackingId; }
			set { _TrackingId = value; }
		}
		/// <summary>
		/// Backing field for field 2; null means absent, and it stays null after deserializing
		/// input that lacks field 2.
		/// </summary>
		private string _Data;
		public string Data
		{
			get { return _Data; }
			set { _Data = value; }
		}
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		public static TrackingInformation Deserialize(global::System.IO.Stream stream) { var i = new TrackingInformation(); Deserialize(stream, i); return i; }
		public static TrackingInformation DeserializeLengthDelimited(global::System.IO.Stream stream) { var i = new TrackingInformation(); DeserializeLengthDelimited(stream, i); return i; }
		public static TrackingInformation DeserializeLength(global::System.IO.Stream stream, int length) { var i = new TrackingInformation(); DeserializeLength(stream, length, i); return i; }
		public static TrackingInformation Deserialize(byte[] buffer) { var i = new TrackingInformation(); using(System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, i); return i; }
		public static TrackingInformation Deserialize(byte[] buffer, TrackingInformation instance) { using(System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) return Deserialize(ms, instance); }
		/// <summary>
		/// Loops until end of stream, so a repeated field later in the stream overwrites the value
		/// read earlier.
		/// </summary>
		public static TrackingInformation Deserialize(global::System.IO.Stream stream, TrackingInformation instance)
		{
            while (true)
            {
                int key = stream.ReadByte();
                if(key == -1)
                    break;
                switch (key)
				{
				// Key 8 is (1 << 3) | 0, field 1 as a varint.
				case 8:
					instance.TrackingId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					continue;
				// Key 18 is (2 << 3) | 2, field 2 as a length-delimited string.
				case 18:
					instance.Data = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;
				
				// Unrecognized or multi-byte keys are decoded in full and their values are
				// skipped.
				default:
                    var key0 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                    if(key0.Field == 0)
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key0);
					continue;
				}
			}
			
			return instance;
		}
		public static TrackingInformation DeserializeLengthDelimited(global::System.IO.Stream stream, TrackingInformation instance)
		{
			// The end position is the current position plus the length prefix, and the loop stops
			// once it reaches that position.
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int key = stream.ReadByte();
				if(key == -1)
					throw new global::System.IO.EndOfStreamException();
                switch (key)
				{
				case 8:
					instance.TrackingId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					continue;
				case 18:
					instance.Data = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;
				
				default:
                    var key0 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                    if(key0.Field == 0)
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key0);
					continue;
				}
			}
			// Reading past the computed end means the prefix did not match the field data, so an
			// exception is thrown.
			if(stream.Position != limit)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			
			return instance;
		}
        public static TrackingInformation DeserializeLength(global::System.IO.Stream stream, int length, TrackingInformation instance)
		{
			// The caller gives the body length directly instead of it being read from the stream.
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int key = stream.ReadByte();
				if(key == -1)
					throw new global::System.IO.EndOfStreamException();
                switch (key)
				{
				case 8:
					instance.TrackingId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
					continue;
				case 18:
					instance.Data = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;
				
				default:
                    var key0 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                    if(key0.Field == 0)
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key0);
					continue;
				}
			}
			if(stream.Position != limit)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		public byte[] ToBytes()
		{
            return SerializeToBytes(this);
		}
		public static void Serialize(global::System.IO.Stream stream, TrackingInformation instance)
		{
            var msw = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			// Field 1 is written whatever its value, so a zero id still yields the key byte 8
			// followed by a zero varint.
			stream.WriteByte((byte)8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.TrackingId);
			// A null string is left out entirely, while an empty string is still written as field
			// 2.
			if(instance.Data != null)
			{
				stream.WriteByte((byte)18);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.Data));
			}
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msw);
		}
		public static byte[] SerializeToBytes(TrackingInformation instance)
		{
            using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		/// <summary>
		/// The message is serialized to a byte array first, because its length has to be written
		/// before the body.
		/// </summary>
		public static void SerializeLengthDelimited(global::System.IO.Stream stream, TrackingInformation instance)
		{
			var data = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
