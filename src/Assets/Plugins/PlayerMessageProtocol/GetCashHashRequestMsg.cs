/*
 * Reads and writes an empty protocol buffer request message. The three reading loops stop at end
 * of stream, at the end given by a varint length prefix, or after a caller-given number of bytes.
 * Each loop decodes keys only to skip their values, so any fields present are accepted and
 * dropped. Serialize emits no bytes at all, so the length-delimited output is just the one-byte
 * prefix 0x00. The static overloads without an instance create a new one and delegate to the
 * overload that takes one.
 */
namespace Com.Quabeto.Core.Protocol.Player
{
    
    /// <summary>Proto2</summary>
    public class GetCashHashRequestMsg : SilentOrbit.ProtocolBuffers.IProtoBuf
    {

        /// <summary>
        /// Parses buffer into this object and returns it. Nothing is stored, but malformed input
        /// still throws.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        #region Standard serializer methods

        /// <summary>
        /// The whole remaining stream is read, so it must contain only this message.
        /// </summary>
        public static GetCashHashRequestMsg Deserialize(System.IO.Stream stream)
        {
            var instance = new GetCashHashRequestMsg();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint body length first, matching what SerializeLengthDelimited writes.
        /// </summary>
        public static GetCashHashRequestMsg DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new GetCashHashRequestMsg();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// length is counted from the current Position, and no prefix is read.
        /// </summary>
        public static GetCashHashRequestMsg DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new GetCashHashRequestMsg();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static GetCashHashRequestMsg Deserialize(byte[] buffer)
        {
            var instance = new GetCashHashRequestMsg();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// With an empty buffer, the first ReadByte returns -1 and instance comes back untouched.
        /// </summary>
        public static GetCashHashRequestMsg Deserialize(byte[] buffer, GetCashHashRequestMsg instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static GetCashHashRequestMsg Deserialize(System.IO.Stream stream, GetCashHashRequestMsg instance)
        {
            while (true)
            {
                var i = stream.ReadByte();
                // End of data between fields is the expected way out of this loop.
                if (i == -1)
                    break;
                // The byte already read is the start of the key, so it is handed to ReadKey, which
                // finishes the varint and yields field number and wire type.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                switch (key.Field)
                {
                    // Field number 0 is illegal in protocol buffers and marks corrupt or
                    // misaligned input.
                    case 0:
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    default:
                        // No field is defined here, so every value is skipped by wire type.
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }

        public static GetCashHashRequestMsg DeserializeLengthDelimited(System.IO.Stream stream, GetCashHashRequestMsg instance)
        {
            // The body ends at the prefix value plus Position after the prefix. Example: prefix
            // 0x02 read at Position 5 gives limit 8.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int i = stream.ReadByte();
                    // Data ran out before limit, so the body was truncated and the method throws.
                    if (i == -1)
                    {
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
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
                // Only an exact landing on limit succeeds; a skipped value that crosses it is
                // treated as an error.
                if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }


        public static GetCashHashRequestMsg DeserializeLength(System.IO.Stream stream, int length, GetCashHashRequestMsg instance)
        {
            // The end is set by the caller rather than a prefix. Example: Position 4 and length 3
            // give limit 7.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position < limit)
                {
                    int i = stream.ReadByte();
                    if (i == -1)
                    {
                        // Data ran out before limit, so the body was truncated and the method
                        // throws.
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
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
                // Only an exact landing on limit succeeds; a skipped value that crosses it is
                // treated as an error.
                if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }


        /// <summary>
        /// Always returns a new zero-length array for this message.
        /// </summary>
        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        /// <summary>
        /// There are no fields, so stream receives no bytes.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, GetCashHashRequestMsg instance)
        {
            var memoryStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
        }

        /// <summary>
        /// The private stream keeps the output separate from any other data; ToArray copies out its
        /// contents, which are empty here.
        /// </summary>
        public static byte[] SerializeToBytes(GetCashHashRequestMsg instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// SerializeToBytes returns zero bytes here, so this writes only the varint length 0x00.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, GetCashHashRequestMsg instance)
        {
            var data = GetCashHashRequestMsg.SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion

    }

}
