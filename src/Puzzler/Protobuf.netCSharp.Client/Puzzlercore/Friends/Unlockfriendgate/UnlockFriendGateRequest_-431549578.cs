/*
 * Reads and writes a protocol buffer message whose only field is a nested request header, stored
 * as field 1 and encoded as a length-delimited submessage. All the deserialize overloads end in
 * one of three loops: read to the end of the stream, read a varint length prefix and stop at that
 * point, or stop after a byte count the caller gives. Serialize buffers the header in a pooled
 * memory stream so its length can be written ahead of it, and it throws when the header is
 * missing.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Unlockfriendgate
{
	public class UnlockFriendGateRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public UnlockFriendGateRequest() {}
		
		/// <summary>
		/// Backing field for the header; deserialization either creates it or merges into it, and
		/// serialization refuses to run while it is null.
		/// </summary>
		private Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader _Header;
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
		{
			get { return _Header; }
			set { _Header = value; }
		}
		/// <summary>
		/// Deserializes the buffer into this same instance and returns it, so fields already set
		/// are overwritten or merged rather than reset.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		/// <summary>
		/// Each convenience overload creates a fresh instance and hands it to the matching
		/// instance-taking method below.
		/// </summary>
		public static UnlockFriendGateRequest Deserialize(global::System.IO.Stream stream) { var i = new UnlockFriendGateRequest(); Deserialize(stream, i); return i; }
		public static UnlockFriendGateRequest DeserializeLengthDelimited(global::System.IO.Stream stream) { var i = new UnlockFriendGateRequest(); DeserializeLengthDelimited(stream, i); return i; }
		public static UnlockFriendGateRequest DeserializeLength(global::System.IO.Stream stream, int length) { var i = new UnlockFriendGateRequest(); DeserializeLength(stream, length, i); return i; }
		public static UnlockFriendGateRequest Deserialize(byte[] buffer) { var i = new UnlockFriendGateRequest(); using(System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) Deserialize(ms, i); return i; }
		public static UnlockFriendGateRequest Deserialize(byte[] buffer, UnlockFriendGateRequest instance) { using(System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer)) return Deserialize(ms, instance); }
		/// <summary>
		/// Reads keys until ReadByte reports end of stream, so this form expects the stream to hold
		/// exactly one message and nothing after it.
		/// </summary>
		public static UnlockFriendGateRequest Deserialize(global::System.IO.Stream stream, UnlockFriendGateRequest instance)
		{
            while (true)
            {
                // A key that fits in one byte is matched directly; a longer varint key never
                // equals a case value and falls through to the default branch, which decodes it in
                // full.
                int key = stream.ReadByte();
                if(key == -1)
                    break;
                switch (key)
				{
				
                // Key 10 is (1 << 3) | 2, that is field 1 with wire type 2 (length-delimited).
                case 10:
					// If the header occurs more than once, later copies are merged into the
					// existing object instead of replacing it.
					if(instance.Header == null)
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
					else
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					continue;
				// Unknown fields are decoded from their full key and then skipped, so messages
				// with extra fields still parse.
				default:
                    var key0 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                    // Field number 0 is not valid in protocol buffers, so a zero here means the
                    // stream is misaligned or corrupt.
                    if(key0.Field == 0)
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key0);
					continue;
				}
			}
			
			return instance;
		}
		public static UnlockFriendGateRequest DeserializeLengthDelimited(global::System.IO.Stream stream, UnlockFriendGateRequest instance)
		{
			// The varint prefix holds the body length and is turned into an absolute end position;
			// for example, a prefix of 5 read with the stream then at position 3 gives a limit of
			// 8.
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int key = stream.ReadByte();
				if(key == -1)
					throw new global::System.IO.EndOfStreamException();
                switch (key)
				{
				
                case 10:
					if(instance.Header == null)
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
					else
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					continue;
				default:
                    var key0 = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)key, stream);
                    if(key0.Field == 0)
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key0);
					continue;
				}
			}
			// A field that ran past the limit leaves the position beyond it, and that is reported
			// here instead of being silently accepted.
			if(stream.Position != limit)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
			
			return instance;
		}
        public static UnlockFriendGateRequest DeserializeLength(global::System.IO.Stream stream, int length, UnlockFriendGateRequest instance)
		{
			// Same as the length-delimited form, except that the caller supplies the body length;
			// a length of 0 returns the instance unchanged.
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int key = stream.ReadByte();
				if(key == -1)
					throw new global::System.IO.EndOfStreamException();
                switch (key)
				{
				
                case 10:
					if(instance.Header == null)
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
					else
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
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
		public static void Serialize(global::System.IO.Stream stream, UnlockFriendGateRequest instance)
		{
            // A reusable memory stream is taken from the shared pool and must be pushed back once
            // the header has been copied out.
            var msw = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			if(instance.Header == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte((byte)10);
			// The pooled stream may still hold bytes from earlier use, so it is cleared before the
			// header is written into it.
			msw.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msw, instance.Header);
			// The header has to be serialized before its byte count is known, and that count is
			// written as the length prefix ahead of the bytes.
			uint msPosition0 = (uint)msw.Length;
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msPosition0);
			msw.WriteTo(stream);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msw);
		}
		public static byte[] SerializeToBytes(UnlockFriendGateRequest instance)
		{
            using (var ms = new global::System.IO.MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		/// <summary>
		/// Serializes the whole message to a byte array first, so that its length can be written as
		/// a varint prefix ahead of the body.
		/// </summary>
		public static void SerializeLengthDelimited(global::System.IO.Stream stream, UnlockFriendGateRequest instance)
		{
			var data = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
}
