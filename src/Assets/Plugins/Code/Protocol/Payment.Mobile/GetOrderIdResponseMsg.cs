/*
 * Converts a response holding a numeric ResponseCode (field 1, varint) and an optional OrderId
 * string (field 2, length-delimited) to and from protocol buffer bytes. The readers match keys 8
 * and 18 directly and skip all others. They stop at end of stream, at the end given by a varint
 * length prefix, or at a caller-given length. The writer always emits ResponseCode, even when it
 * is zero, and emits OrderId only when it is not null. Byte-array output and length-prefixed
 * output both go through Serialize.
 */
namespace Com.Quabeto.Core.Protocol.Payment.Mobile {
    
    /// <summary>Proto2</summary>
    public class GetOrderIdResponseMsg : SilentOrbit.ProtocolBuffers.IProtoBuf {
        public GetOrderIdResponseMsg()
        {
        }
        /// <summary>
        /// Field 1, read and written as a varint. A fresh instance holds 0 when the field is
        /// absent.
        /// </summary>
        public uint ResponseCode { get; set; }
        /// <summary>
        /// Field 2. It stays null when absent from the input, and null means the field is left out
        /// on output.
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// Merges buffer into this object. Properties missing from buffer keep whatever value they
        /// already had.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        #region Standard serializer methods

        /// <summary>
        /// Consumes the stream to its end, so the message must be the last thing in it.
        /// </summary>
        public static GetOrderIdResponseMsg Deserialize(System.IO.Stream stream)
        {
            var instance = new GetOrderIdResponseMsg();
            Deserialize(stream, instance);
            return instance;
        }

        public static GetOrderIdResponseMsg DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new GetOrderIdResponseMsg();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// length is the body size from the current Position; no prefix is expected.
        /// </summary>
        public static GetOrderIdResponseMsg DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new GetOrderIdResponseMsg();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static GetOrderIdResponseMsg Deserialize(byte[] buffer)
        {
            var instance = new GetOrderIdResponseMsg();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static GetOrderIdResponseMsg Deserialize(byte[] buffer, GetOrderIdResponseMsg instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Order of fields does not matter, and if a field repeats, its last value wins.
        /// </summary>
        public static GetOrderIdResponseMsg Deserialize(System.IO.Stream stream, GetOrderIdResponseMsg instance)
        {
            while (true)
            {
                var i = stream.ReadByte();
                if (i == -1)
                    break;
                switch (i)
                {
                    // 8 is (1 << 3) | 0, field 1 with varint wire type. ReadUInt32 decodes the
                    // varint; for example, bytes AC 02 give 300.
                    case 8:
                        instance.ResponseCode = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    // 18 is (2 << 3) | 2, field 2 as a length-prefixed UTF-8 string.
                    case 18:
                        instance.OrderId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // Any other key is skipped. For example, field 1 sent as length-delimited (key
                    // 10) is skipped and leaves ResponseCode unchanged.
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                        switch (key.Field)
                        {
                            case 0:
                                // Field number 0 cannot occur in valid data, so it signals a
                                // misaligned read.
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                            default:
                                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                break;
                        }
                        break;
                }
            }
            return instance;
        }

        public static GetOrderIdResponseMsg DeserializeLengthDelimited(System.IO.Stream stream, GetOrderIdResponseMsg instance)
        {
            // limit is the prefix value plus the Position just after the prefix. Example: prefix
            // 0x04 read at Position 2 leaves Position 3, so limit is 7.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true) {
                if (stream.Position < limit)
                {
                    int i = stream.ReadByte();
                    // The stream ended inside the declared body, so the message is incomplete.
                    if (i == -1)
                    {
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
                        case 8:
                            instance.ResponseCode = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                            continue;
                        case 18:
                            instance.OrderId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                            switch (key.Field) {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                            break;
                    }

                    continue;
                }
                // Stopping exactly on limit is the only success. A value that straddles limit
                // leaves Position past it and throws.
                if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }


        public static GetOrderIdResponseMsg DeserializeLength(System.IO.Stream stream, int length, GetOrderIdResponseMsg instance)
        {
            // Same bounded loop, with the end given by the caller's length instead of a prefix.
            long limit = stream.Position + length;
            while(true) {
                if (stream.Position < limit)
                {
                    int i = stream.ReadByte();
                    if (i == -1)
                    {
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
                        case 8:
                            instance.ResponseCode = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                            continue;
                        case 18:
                            instance.OrderId = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                            switch (key.Field) {
                                case 0:
                                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                                default:
                                    SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                                    break;
                            }
                            break;
                    }

                    continue;
                }
                if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }


        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        /// <summary>
        /// Example: ResponseCode 300 and OrderId "x" produce 08 AC 02 12 01 78.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, GetOrderIdResponseMsg instance)
        {
            var memoryStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            
                // Written unconditionally, so a zero code still costs the two bytes 08 00.
                stream.WriteByte((byte)8);
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.ResponseCode);
                // Only null is skipped; an empty string is still written, as 12 00.
                if (instance.OrderId != null)
                {
                    stream.WriteByte((byte)18);
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.OrderId));
                }
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Each call builds a new array from a private stream.
        /// </summary>
        public static byte[] SerializeToBytes(GetOrderIdResponseMsg instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes first so the varint prefix can hold the exact body size. The example above
        /// gives prefix 06 followed by its six bytes.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, GetOrderIdResponseMsg instance)
        {
            var data = GetOrderIdResponseMsg.SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion

    }

}
