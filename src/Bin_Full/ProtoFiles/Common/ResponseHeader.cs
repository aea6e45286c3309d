/*
 * Reads and writes a three-field response header in protocol buffer wire format, using the
 * SilentOrbit ProtocolParser helpers. Every reader ends up in one of three loops that differ only
 * in where they stop: at end of stream, at a length read from a varint prefix, or at a length the
 * caller gives. Each loop first resets ClientCallbackId to -1, then assigns fields as their keys
 * arrive and skips unknown ones. Writing always emits all three fields in field order. The
 * byte-array and length-prefixed writers wrap Serialize.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Common
{
    public class ResponseHeader : SilentOrbit.ProtocolBuffers.IProtoBuf
    {

        /// <summary>
        /// Fills this same object and returns it, so fields absent from the buffer keep their
        /// current values, except ClientCallbackId, which the reader resets to -1.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        public ResponseHeader() {}

        /// <summary>
        /// Field 1 is cast straight from the varint to the enum, so a number outside the declared
        /// members is kept as it is rather than rejected.
        /// </summary>
        public GeneralStatus Status { get; set; }

        public uint ServerTime { get; set; }

        /// <summary>
        /// Field 3 is -1 when absent, because every reader sets it before parsing.
        /// </summary>
        public int ClientCallbackId { get; set; }

        public enum GeneralStatus
        {
            OK = 0,

            GENERAL_ERROR = 1,

            INVALID_SESSION_ID = 2,

            CUSTOM_ERROR = 3,

            ACCOUNT_BANNED = 4,

            BUFFER_SLOT_1 = 5,

            BUFFER_SLOT_2 = 6,

            BUFFER_SLOT_3 = 7,

            BUFFER_SLOT_4 = 8,

            BUFFER_SLOT_5 = 9
        }

        /// <summary>
        /// Reads until the stream ends, so the stream must hold this one message and nothing after
        /// it. Use DeserializeLengthDelimited for a message embedded among others.
        /// </summary>
        public static ResponseHeader Deserialize(System.IO.Stream stream)
        {
            var instance = new ResponseHeader();
            Deserialize(stream, instance);
            return instance;
        } 

        public static ResponseHeader DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new ResponseHeader();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static ResponseHeader DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new ResponseHeader();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static ResponseHeader Deserialize(byte[] buffer)
        {
            var instance = new ResponseHeader();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ResponseHeader Deserialize(byte[] buffer, ResponseHeader instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static ResponseHeader Deserialize(System.IO.Stream stream, ResponseHeader instance)
        {
            // The reset comes first so an absent field 3 reads as -1 rather than 0 or a value left
            // from an earlier message.
            instance.ClientCallbackId = global::System.Convert.ToInt32(-1);
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                // Each case matches a whole one-byte key, (field << 3) | wire type, so 8, 16 and
                // 24 are fields 1, 2 and 3 as varints. A known field sent with another wire type,
                // such as 10 for field 1, falls to the default branch and is skipped.
                switch (keyByte)
                {
                    case 8:
                        instance.Status = (GeneralStatus)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.ServerTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 24:
                        instance.ClientCallbackId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Decodes the full key starting from the byte already read, which may be
                        // the first byte of a multi-byte varint. Field 0 cannot occur in valid
                        // data and means the stream is misaligned; any other unknown field is
                        // skipped according to its wire type.
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            

            return instance;
        }

        public static ResponseHeader DeserializeLengthDelimited(System.IO.Stream stream, ResponseHeader instance)
        {
            instance.ClientCallbackId = global::System.Convert.ToInt32(-1);
            // The prefix gives the body length counted from just after the prefix. For example, a
            // prefix of 3 that ends at position 10 puts the limit at 13. The stream must report
            // Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Stopping exactly at the limit is the normal end. Overshooting means a value
                // crossed the message boundary, and running out of stream before the limit raises
                // EndOfStreamException below.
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
                        instance.Status = (GeneralStatus)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.ServerTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 24:
                        instance.ClientCallbackId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            

            return instance;
        }

        public static ResponseHeader DeserializeLength(System.IO.Stream stream, int length, ResponseHeader instance)
        {
            instance.ClientCallbackId = global::System.Convert.ToInt32(-1);
            // Same bounded loop as DeserializeLengthDelimited, except the caller supplies the
            // length and no prefix is read.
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
                        instance.Status = (GeneralStatus)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.ServerTime = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 24:
                        instance.ClientCallbackId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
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

        public static void Serialize(System.IO.Stream stream, ResponseHeader instance)
        {
            var msLocal_1 = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Fields are written even at their defaults, so Status OK still costs two bytes (key
            // 8, value 0) and the output is never empty.
            stream.WriteByte((byte)8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Status);

            stream.WriteByte((byte)16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.ServerTime);

            stream.WriteByte((byte)24);
            // The ulong cast sign-extends, so the default -1 becomes a ten-byte varint. The
            // reader's int cast of that 64-bit value gives back -1 in the default unchecked
            // context.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.ClientCallbackId);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msLocal_1);
        }

        public static byte[] SerializeToBytes(ResponseHeader instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The body is built in its own array first so its length is known. That length is then
        /// written as a varint before the body, which is the framing DeserializeLengthDelimited
        /// expects.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, ResponseHeader instance)
        {
            var buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
