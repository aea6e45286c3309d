/*
 * Converts a request carrying two required strings, Store (field 1) and PackageName (field 2), to
 * and from protocol buffer bytes. Both fields are length-delimited, so the readers match their
 * one-byte keys 10 and 18 directly and send every other key to a generic skip path. The three
 * reading loops differ only in where they stop: end of stream, a varint length prefix, or a
 * caller-given length. Writing throws when either string is null. Both byte-array output and
 * length-prefixed output are built on Serialize.
 */
namespace Com.Quabeto.Core.Protocol.Payment.Mobile {
    
    /// <summary>Proto2</summary>
    public class GetOrderIdRequestMsg : SilentOrbit.ProtocolBuffers.IProtoBuf {
        /// <summary>
        /// Both strings start as null, so each must be set before Serialize is called or it will
        /// throw.
        /// </summary>
        public GetOrderIdRequestMsg()
        {
        }
        /// <summary>
        /// Field 1 on the wire, encoded as UTF-8. It must be non-null to serialize.
        /// </summary>
        public string Store { get; set; }
        /// <summary>
        /// Field 2 on the wire, encoded as UTF-8. It must be non-null to serialize.
        /// </summary>
        public string PackageName { get; set; }


        /// <summary>
        /// Deserializes into this existing object. Any property absent from buffer keeps its
        /// current value instead of being reset to null.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        #region Standard serializer methods

        /// <summary>
        /// Reads to end of stream, so nothing may follow the message in the stream.
        /// </summary>
        public static GetOrderIdRequestMsg Deserialize(System.IO.Stream stream)
        {
            var instance = new GetOrderIdRequestMsg();
            Deserialize(stream, instance);
            return instance;
        }

        public static GetOrderIdRequestMsg DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new GetOrderIdRequestMsg();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// No prefix is read; length is the body size counted from the current Position.
        /// </summary>
        public static GetOrderIdRequestMsg DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new GetOrderIdRequestMsg();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static GetOrderIdRequestMsg Deserialize(byte[] buffer)
        {
            var instance = new GetOrderIdRequestMsg();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static GetOrderIdRequestMsg Deserialize(byte[] buffer, GetOrderIdRequestMsg instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fields may arrive in any order and more than once. A repeated field overwrites the
        /// earlier value, so the last occurrence wins.
        /// </summary>
        public static GetOrderIdRequestMsg Deserialize(System.IO.Stream stream, GetOrderIdRequestMsg instance)
        {
            while (true)
            {
                var i = stream.ReadByte();
                if (i == -1)
                    break;
                switch (i)
                {
                    // 10 is (1 << 3) | 2, the key for field 1 with wire type 2. ReadString reads a
                    // varint byte count and then that many UTF-8 bytes.
                    case 10:
                        instance.Store = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // 18 is (2 << 3) | 2, the key for field 2, also length-delimited.
                    case 18:
                        instance.PackageName = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // Any other key byte goes through ReadKey and is skipped rather than decoded.
                    // This includes field 1 or 2 sent with a different wire type, such as key 8
                    // for field 1 as a varint.
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                        switch (key.Field)
                        {
                            case 0:
                                // Field number 0 is never valid, so hitting it means the stream is
                                // misaligned or corrupt.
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

        public static GetOrderIdRequestMsg DeserializeLengthDelimited(System.IO.Stream stream, GetOrderIdRequestMsg instance)
        {
            // The end is the body length plus Position after the prefix. Example: prefix 0x07 read
            // at Position 0 gives limit 8.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int i = stream.ReadByte();
                    // End of data before limit means the body was truncated, so a partial object
                    // is never returned from here.
                    if (i == -1)
                    {
                        throw new System.IO.EndOfStreamException();
                    }
                    // Matching whole key bytes works only because both keys fit in one byte, which
                    // holds for field numbers 1 to 15.
                    switch (i)
                    {
                        case 10:
                            instance.Store = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.PackageName = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        default:
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                            switch (key.Field)
                            {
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
                // A string or skipped value that runs past limit leaves Position beyond it, and
                // that is reported as an error.
                if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }


        public static GetOrderIdRequestMsg DeserializeLength(System.IO.Stream stream, int length, GetOrderIdRequestMsg instance)
        {
            // The end comes from the caller's length instead of a prefix; otherwise this is the
            // same loop as above.
            long limit = stream.Position + length;
            while(true) {
                if (stream.Position < limit) {
                    int i = stream.ReadByte();
                    if (i == -1) {
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
                        case 10:
                            instance.Store = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                            continue;
                        case 18:
                            instance.PackageName = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
        /// Writes Store and then PackageName, each as key byte, varint length and UTF-8 bytes.
        /// Example: Store "ab" and PackageName "c" produce 0A 02 61 62 12 01 63.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, GetOrderIdRequestMsg instance)
        {
            var memoryStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // This check runs before anything is written, so a null Store leaves stream unchanged.
            if (instance.Store == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Store is required by the proto specification.");
            stream.WriteByte((byte)10);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Store));
            // By this point Store's bytes are already in stream, so a null PackageName leaves a
            // partial message behind. Only null is rejected; an empty string is written as 12 00.
            if (instance.PackageName == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("PackageName is required by the proto specification.");
            stream.WriteByte((byte)18);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.PackageName));

            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// Any exception from Serialize propagates before an array is returned, so callers never
        /// receive a half-built array.
        /// </summary>
        public static byte[] SerializeToBytes(GetOrderIdRequestMsg instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The prefix needs the body size, hence the trip through a byte array. For the example
        /// above, 7 body bytes give the prefix 07.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, GetOrderIdRequestMsg instance)
        {
            var data = GetOrderIdRequestMsg.SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion

    }

}
