/*
 * Reads and writes a protocol buffer message that carries no fields of its own. Every reading
 * overload ends in one of three loops, and they differ only in where they stop: at end of stream,
 * at the end given by a varint length prefix, or at a caller-given length. Each loop decodes field
 * keys only so it can skip their values, so any content in the input is consumed and discarded.
 * Serialization writes nothing, so ToBytes yields an empty array and the length-delimited form is
 * a lone zero prefix. The static overloads without an instance create a fresh object and delegate
 * to the instance-taking versions.
 */
namespace Com.Quabeto.Core.Protocol.Payment.Mobile {

  /// <summary>Proto2</summary>
  public class FinishTransationResponseMsg : SilentOrbit.ProtocolBuffers.IProtoBuf {
        /// <summary>
        /// Parses buffer into this object and returns it. With no fields to set, the only effect is
        /// that malformed keys or values throw.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        #region Standard serializer methods

        /// <summary>
        /// Reads until the stream reports end of data, so the stream must hold this message and
        /// nothing after it.
        /// </summary>
        public static FinishTransationResponseMsg Deserialize(System.IO.Stream stream)
        {
            var instance = new FinishTransationResponseMsg();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint body length in front of the message, as written by
        /// SerializeLengthDelimited.
        /// </summary>
        public static FinishTransationResponseMsg DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new FinishTransationResponseMsg();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// length counts body bytes from the current Position. No prefix is read, so the caller
        /// must already know the size.
        /// </summary>
        public static FinishTransationResponseMsg DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new FinishTransationResponseMsg();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static FinishTransationResponseMsg Deserialize(byte[] buffer)
        {
            var instance = new FinishTransationResponseMsg();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// An empty buffer ends the loop on the first read and returns instance unchanged.
        /// </summary>
        public static FinishTransationResponseMsg Deserialize(byte[] buffer, FinishTransationResponseMsg instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static FinishTransationResponseMsg Deserialize(System.IO.Stream stream, FinishTransationResponseMsg instance)
        {
            while (true)
            {
                // A -1 here falls between fields, so it is the normal end of the message rather
                // than an error.
                var i = stream.ReadByte();
                if (i == -1)
                    break;
                // The first key byte has already been consumed by the end-of-stream test, so it is
                // handed to ReadKey. ReadKey continues the varint if needed and splits the key
                // into field number and wire type.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
                switch (key.Field)
                {
                    // Protocol buffers never use field number 0, so a zero key means the reader is
                    // misaligned or the data is corrupt.
                    case 0:
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                    default:
                        // Every field is unknown to this message, so each one is skipped according
                        // to its wire type.
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        break;
                }
            }
            return instance;
        }

        public static FinishTransationResponseMsg DeserializeLengthDelimited(System.IO.Stream stream, FinishTransationResponseMsg instance)
        {
            // The prefix gives the body length; adding Position after the prefix gives the
            // absolute end. Example: prefix 0x03 read at Position 10 leaves Position 11, so limit
            // is 14. The stream must support Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while(true) {
                if (stream.Position < limit) {
                    // Running out of data before limit means the body was cut short, so this
                    // throws instead of returning.
                    int i = stream.ReadByte();
                    if (i == -1) {
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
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
                // A skipped value can carry Position past limit. Landing exactly on limit is the
                // only clean finish; overshooting throws.
                if (stream.Position == limit)
                    break;
                else
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
            }
            return instance;
        }


        public static FinishTransationResponseMsg DeserializeLength(System.IO.Stream stream, int length, FinishTransationResponseMsg instance)
        {
            // Same bounded loop as the length-delimited reader, but the end comes from the caller.
            // Example: Position 0 and length 0 give limit 0, so the loop exits at once.
            long limit = stream.Position + length;
            while(true) {
                if (stream.Position < limit) {
                    int i = stream.ReadByte();
                    if (i == -1) {
                        throw new System.IO.EndOfStreamException();
                    }
                    switch (i)
                    {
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


        /// <summary>
        /// Returns a new array on each call; for this message it is always empty.
        /// </summary>
        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        /// <summary>
        /// No fields exist, so nothing is written to stream.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, FinishTransationResponseMsg instance)
        {
            var memoryStream = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(memoryStream);
        }

        public static byte[] SerializeToBytes(FinishTransationResponseMsg instance)
        {
            // A private stream is used so that ToArray holds exactly this message's bytes.
            using (var ms = new System.IO.MemoryStream())
            { 
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The body is serialized first so its size is known before the prefix. Here the size is 0,
        /// so the output is the single varint byte 0x00.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, FinishTransationResponseMsg instance)
        {
            var data = FinishTransationResponseMsg.SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion

    }

}
