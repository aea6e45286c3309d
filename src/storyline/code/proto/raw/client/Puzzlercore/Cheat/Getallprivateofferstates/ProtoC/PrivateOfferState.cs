/*
 * Holds five values for one private offer (OfferId, OfferVersion, State, Iteration,
 * RemainingSeconds) and converts them to and from the protobuf wire format using the SilentOrbit
 * ProtocolParser helpers. Every public read overload leads into one of three loops, which differ
 * only in where they stop: at the end of the stream, at a length prefix read first, or at a length
 * the caller passes in. Serialize always writes the four integers and writes State only when it is
 * not null. SerializeToBytes and SerializeLengthDelimited wrap Serialize to produce an array or a
 * length-framed message. Reading fills an existing object without clearing it, so any field
 * missing from the input keeps its earlier value.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Getallprivateofferstates
{
    public class PrivateOfferState : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        public PrivateOfferState() {}

        /// <summary>
        /// On the wire this is field 1, a varint with tag byte 8. A negative value is cast to
        /// ulong, so it is written as a ten-byte varint. The (int) cast on reading restores it, so
        /// -1 comes back as -1.
        /// </summary>
        private int _OfferId;
        public int OfferId
        {
            get { return _OfferId; }
            set { _OfferId = value; }
        }

        /// <summary>
        /// Field 2, a varint with tag byte 16. It is encoded and decoded the same way as OfferId.
        /// </summary>
        private int _OfferVersion;
        public int OfferVersion
        {
            get { return _OfferVersion; }
            set { _OfferVersion = value; }
        }

        /// <summary>
        /// Field 3, length-delimited with tag byte 26. When it is null the field is left out of the
        /// output entirely. An empty string is still written, with length 0.
        /// </summary>
        private string _State;
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>
        /// Field 4, a varint with tag byte 32.
        /// </summary>
        private int _Iteration;
        public int Iteration
        {
            get { return _Iteration; }
            set { _Iteration = value; }
        }

        /// <summary>
        /// Field 5, a varint with tag byte 40. Zero is written like any other value.
        /// </summary>
        private int _RemainingSeconds;
        public int RemainingSeconds
        {
            get { return _RemainingSeconds; }
            set { _RemainingSeconds = value; }
        }

    #region ProtoBuf serialization methods

        /// <summary>
        /// Parses buffer into this object and returns it. Values the buffer does not contain stay
        /// as they were before the call.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        /// <summary>
        /// Produces the same bytes as SerializeToBytes(this).
        /// </summary>
        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
       
        /// <summary>
        /// Read from file
        /// </summary>
        public static PrivateOfferState Deserialize(global::System.IO.Stream stream)
        {
            var instance = new PrivateOfferState();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Read from file with known length
        /// </summary>
        public static PrivateOfferState DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            // The stream must support Position, because the framed loop compares Position against
            // the end it computes from the prefix.
            var instance = new PrivateOfferState();
            DeserializeLengthDelimited(stream, instance);
			return instance;
        }
        /// <summary>
        /// Read from file with known length
        /// </summary>
        public static PrivateOfferState DeserializeLength(global::System.IO.Stream stream, int length)
        {
            // length counts bytes from the current Position. A length of 0 returns a default
            // object, and a negative length throws on the first limit check.
            var instance = new PrivateOfferState();
            DeserializeLength(stream, length, instance);
			return instance;
        }
	    
        /// <summary>
        /// Normal read from byte array
        /// </summary>
		public static PrivateOfferState Deserialize(byte[] buffer)
		{
            // The whole array is parsed as a single message, read until the MemoryStream runs out.
            var instance = new PrivateOfferState();
            using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);

			return instance;
		}
		
        /// <summary>
        /// Normal read from byte array
        /// </summary>
		public static PrivateOfferState Deserialize(byte[] buffer, PrivateOfferState instance)
		{
            using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);

			return instance;
		}
        /// <summary>
        /// Normal read from stream
        /// </summary>
        public static PrivateOfferState Deserialize(global::System.IO.Stream stream, PrivateOfferState instance)
        {
            // Reads until ReadByte returns -1, so the message must be the last data in the stream.
            // When other data follows, use one of the length-bounded readers instead.
            while (true)
            {
                var prefix = stream.ReadByte();
                if (prefix == -1)
                    break;
            
                switch (prefix)
                {
                    // Each case is a complete tag byte, equal to field number times 8 plus wire
                    // type. For example, 26 is field 3 with wire type 2 (3*8+2).
                    case 8:
                        // The varint is read as 64 bits and truncated to int, which undoes the
                        // sign extension applied in Serialize.
                        instance.OfferId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.OfferVersion = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        // If field 3 appears more than once, each occurrence overwrites the
                        // previous one, so the last one wins.
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 32:
                        instance.Iteration = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.RemainingSeconds = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    // Any other byte begins an unknown or multi-byte key. The byte already
                    // consumed is passed to ReadKey so decoding continues from it. SkipKey then
                    // skips that field's data so later known fields are still read.
                    default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)prefix, stream);
                        // Protobuf does not use field number 0, so a zero here means the reader is
                        // no longer aligned with the data.
                        if (key.Field == 0)
                            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        /// <summary>
        /// Read fields known length form the stream.
        /// </summary>
        public static PrivateOfferState DeserializeLengthDelimited(global::System.IO.Stream stream, PrivateOfferState instance)
        {
            // The length prefix is itself a varint. Adding Position after reading it gives an
            // absolute end: a prefix of 8 that finishes at Position 3 gives a limit of 11.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;

            while (true)
            {
                // Landing exactly on limit ends the message. Going past it means a field overran
                // the declared length, and that case throws instead of consuming the next message.
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

                // Running out of data before limit is an error here, unlike in the unbounded loop,
                // because the prefix promised more bytes.
                int prefix = stream.ReadByte();
                if (prefix == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (prefix)
                {
                    case 8:
                        instance.OfferId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.OfferVersion = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 32:
                        instance.Iteration = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.RemainingSeconds = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)prefix, stream);
                        if (key.Field == 0)
                            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        /// <summary>
        /// Read fields known length form the stream.
        /// </summary>
        public static PrivateOfferState DeserializeLength(global::System.IO.Stream stream, int length, PrivateOfferState instance)
        {
            // No prefix is read; the caller supplies the size. For example, Position 4 with length
            // 6 stops at 10.
            long limit = stream.Position + length;

            while (true)
            {
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

                // Hitting the end of the stream before reaching limit throws, the same as in the
                // prefixed reader.
                int prefix = stream.ReadByte();
                if (prefix == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (prefix)
                {
                    case 8:
                        instance.OfferId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.OfferVersion = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.State = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 32:
                        instance.Iteration = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.RemainingSeconds = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)prefix, stream);
                        if (key.Field == 0)
                            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }


        /// <summary>
        /// Fields are written in field-number order using the same single-byte tags the readers
        /// match. For example, OfferId 3, OfferVersion 1, null State, Iteration 0 and
        /// RemainingSeconds 60 produce 08 03 10 01 20 00 28 3C.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, PrivateOfferState instance)
        {
            // A scratch MemoryStream is borrowed from the parser's shared Stack and pushed back
            // before returning.
            global::System.IO.MemoryStream msTemp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // Required field
            stream.WriteByte(8);
            // Default values are still written, so each zero integer costs two bytes.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.OfferId);

            // Required field
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.OfferVersion);

            // A null State writes nothing. A reader filling an existing instance therefore keeps
            // whatever State it already had.
            if(instance.State == null)
            {
            }
            else
            {
                stream.WriteByte(26);
                // The text is converted to UTF-8 first, so any length written with it counts
                // bytes, not characters; "é" is one character but two bytes.
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.State));
            }

            // Required field
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Iteration);

            // Required field
            stream.WriteByte(40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.RemainingSeconds);

            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
        }
        /// <summary>
        /// Each call uses a fresh MemoryStream, and ToArray returns exactly the bytes written to
        /// it.
        /// </summary>
        public static byte[] SerializeToBytes(PrivateOfferState instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// The message is serialized to an array first because its byte count must be written
        /// before it. The output is the form DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, PrivateOfferState instance)
        {
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    #endregion
    }
}
