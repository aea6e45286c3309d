/*
 * Converts a response holding a response header and an optional request ID string between protocol
 * buffer wire format and objects. Decoding accepts either field being missing. Encoding requires
 * the header and writes the ID only when it is not null. All public read methods end up in one of
 * three loops that stop at end of stream, at a length read from a varint prefix, or at a length
 * the caller gives. The nested header is written through a pooled buffer from ProtocolParser.Stack
 * so that its size can be written ahead of it.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Getfacebookrequestid
{
    
    
    /// <summary>ProtocolBuffer class Com.Elroria.Echaplatformserver.Protobuf.Payment.Getfacebookrequestid.GetFacebookRequestIdResponse</summary>
    public class GetFacebookRequestIdResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        public GetFacebookRequestIdResponse()
        {
        }
        
        /// <summary>
        /// Field 1, key byte 10. It is required when writing, and on read a repeated occurrence is
        /// merged into the existing header.
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 2, key byte 18, as UTF-8 text. It is optional: a null value is left off the wire,
        /// while an empty string is written with length 0.
        /// </summary>
        public string RequestId
        {
            get;
            set;
        }
        
        /// <summary>
        /// Decodes into this instance and returns it. The header merges with any existing one, and
        /// RequestId is replaced only if present in the buffer.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        
        /// <summary>
        /// Reads until the stream has no more bytes, so the stream must carry this message alone.
        /// </summary>
        public static GetFacebookRequestIdResponse Deserialize(System.IO.Stream stream)
        {
            var instance = new GetFacebookRequestIdResponse();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint length prefix, as written by SerializeLengthDelimited.
        /// </summary>
        public static GetFacebookRequestIdResponse DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new GetFacebookRequestIdResponse();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Consumes exactly length bytes from the stream's current Position.
        /// </summary>
        public static GetFacebookRequestIdResponse DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new GetFacebookRequestIdResponse();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        /// <summary>
        /// An empty buffer decodes to an instance with a null Header and a null RequestId.
        /// </summary>
        public static GetFacebookRequestIdResponse Deserialize(byte[] buffer)
        {
            var instance = new GetFacebookRequestIdResponse();
            using (var ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        public static GetFacebookRequestIdResponse Deserialize(byte[] buffer, GetFacebookRequestIdResponse instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// The end of the stream is the only exit. No field is checked for presence after decoding.
        /// </summary>
        public static GetFacebookRequestIdResponse Deserialize(System.IO.Stream stream, GetFacebookRequestIdResponse instance)
        {
            for (; ; )
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // These are single-byte keys (field << 3) | wire type: 10 for field 1 and 18 for
                // field 2, both length-delimited. Other keys are decoded generically below.
                switch (keyByte)
                {
                    case 10:
                        {
                            // A header seen twice is merged into the first one, following the
                            // protobuf rule for embedded messages.
                            if ((instance.Header == null))
                            {
                                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                            }
                            else
                            {
                                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                            }
                            continue;
                        }
                    case 18:
                        {
                            // Reads a varint byte count and decodes that many bytes as UTF-8. A
                            // later occurrence overwrites an earlier one.
                            instance.RequestId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        }
                }
                // Completes the key starting from the byte already consumed, in case it runs over
                // more than one varint byte.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey(((byte)(keyByte)), stream);
                uint field = key.Field;
                // Field number 0 is invalid in protobuf and means the reader is out of step with
                // the data.
                if ((field == 0))
                {
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                // Skips the unknown field's payload by wire type. Its contents are not preserved.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        
        /// <summary>
        /// Length-prefixed variant of the reader. It requires a stream whose Position is available.
        /// </summary>
        public static GetFacebookRequestIdResponse DeserializeLengthDelimited(System.IO.Stream stream, GetFacebookRequestIdResponse instance)
        {
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            // Produces an absolute end offset. For example, prefix 7 with Position 2 after the
            // prefix gives limit 9.
            limit += stream.Position;
            for (; ; )
            {
                // Ending exactly at limit finishes the message. Ending beyond it means a field
                // overran the declared size, so this throws.
                if ((stream.Position >= limit))
                {
                    if ((stream.Position == limit))
                    {
                        break;
                    }
                    else
                    {
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                    }
                }
                int keyByte = stream.ReadByte();
                // Running out of stream before limit contradicts the prefix, so it is an error
                // here.
                if (keyByte == -1)
                {
                    throw new System.IO.EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        {
                            if ((instance.Header == null))
                            {
                                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                            }
                            else
                            {
                                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                            }
                            continue;
                        }
                    case 18:
                        {
                            instance.RequestId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        }
                }
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey(((byte)(keyByte)), stream);
                uint field = key.Field;
                if ((field == 0))
                {
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        
        /// <summary>
        /// Same loop as DeserializeLengthDelimited, with the byte count provided by the caller.
        /// </summary>
        public static GetFacebookRequestIdResponse DeserializeLength(System.IO.Stream stream, int length, GetFacebookRequestIdResponse instance)
        {
            // For example, Position 40 and length 10 give limit 50. A length of 0 yields an
            // untouched instance.
            long limit = (stream.Position + length);
            for (; ; )
            {
                if ((stream.Position >= limit))
                {
                    if ((stream.Position == limit))
                    {
                        break;
                    }
                    else
                    {
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                    }
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new System.IO.EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        {
                            if ((instance.Header == null))
                            {
                                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                            }
                            else
                            {
                                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                            }
                            continue;
                        }
                    case 18:
                        {
                            instance.RequestId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        }
                }
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey(((byte)(keyByte)), stream);
                uint field = key.Field;
                if ((field == 0))
                {
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        
        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        
        /// <summary>
        /// Emits Header, which must be set, and then RequestId if it is not null. Fields go in
        /// field-number order.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, GetFacebookRequestIdResponse instance)
        {
            // Borrows a reusable buffer from the shared pool for encoding the nested header.
            var stack = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            if ((instance.Header == null))
            {
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
            }
            stream.WriteByte(10);
            // Clears the pooled buffer and encodes the header into it, so that the header's byte
            // count is known before it is written.
            stack.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(stack, instance.Header);
            uint HeaderKeySize = ((uint)(stack.Length));
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, HeaderKeySize);
            stack.WriteTo(stream);
            if ((instance.RequestId != null))
            {
                // Key 18, then the UTF-8 byte count as a varint, then the bytes. For example, "x1"
                // gives 18, 2, then two bytes.
                stream.WriteByte(18);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.RequestId));
            }
            // Hands the pooled buffer back so that later serialisers can reuse it.
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(stack);
        }
        
        /// <summary>
        /// Encodes into a fresh MemoryStream and returns a copy of the result. It throws if Header
        /// is null.
        /// </summary>
        public static byte[] SerializeToBytes(GetFacebookRequestIdResponse instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(System.IO.Stream stream, GetFacebookRequestIdResponse instance)
        {
            // Builds the full message first so that its size can be written as the varint prefix.
            // A 130-byte message, for example, gets the two prefix bytes 130 and 1.
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint)(buffer.Length)));
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
