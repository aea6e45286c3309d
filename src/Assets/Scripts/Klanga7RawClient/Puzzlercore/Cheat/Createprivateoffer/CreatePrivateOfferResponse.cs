/*
 * Converts a two-field protocol buffer message to and from bytes with the SilentOrbit
 * ProtocolBuffers runtime: a nested response header as field 1 and an integer id as field 2. Every
 * decode entry point ends in one of three loops with the same body: read a key byte, handle the
 * two known keys inline, and parse and skip anything else. The loops differ only in where they
 * stop: at end of stream, at a varint length prefix read first, or at a length the caller passes
 * in. Serialize borrows a pooled scratch stream so the header's byte length can be written ahead
 * of its bytes, and it rejects a null header.
 */
#pragma warning disable 1591, 0612, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Createprivateoffer
{

    #region Messages

    /// <summary>
    /// CreatePrivateOfferResponse
    /// </summary>
    public class CreatePrivateOfferResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        #region Properties

        /// <summary>
        /// Only reference-typed field: it stays null after decoding if field 1 never appears, and
        /// Serialize throws when it is null.
        /// </summary>
        private Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader _Header;
        /// <summary>
        /// CreatePrivateOfferResponse header
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        /// <summary>
        /// Decoding a message without field 2 leaves whatever value the instance already held; it
        /// is not reset to 0.
        /// </summary>
        private int _PrivateOfferId;
        /// <summary>
        /// CreatePrivateOfferResponse PrivateOfferId
        /// </summary>
        public int PrivateOfferId
        {
            get { return _PrivateOfferId; }
            set { _PrivateOfferId = value; }
        }

        #endregion

        #region Get/Set with Object

        /// <summary>
        /// Decodes into this existing instance rather than a new one, so fields absent from the
        /// buffer keep their current values and an existing header is merged into rather than
        /// replaced.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return CreatePrivateOfferResponse.Deserialize(buffer, this);
        }

        #endregion
        #region Standard static Serialize / Deserialize methods

        /// <summary>
        /// Deserialize the instance from a stream
        /// </summary>
        public static CreatePrivateOfferResponse Deserialize(global::System.IO.Stream stream)
        {
            var instance = new CreatePrivateOfferResponse();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count ahead of the body, the layout SerializeLengthDelimited
        /// produces.
        /// </summary>
        public static CreatePrivateOfferResponse DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            CreatePrivateOfferResponse instance = new CreatePrivateOfferResponse();
            CreatePrivateOfferResponse.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static CreatePrivateOfferResponse DeserializeLength(global::System.IO.Stream stream, int length)
        {
            CreatePrivateOfferResponse instance = new CreatePrivateOfferResponse();
            CreatePrivateOfferResponse.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static CreatePrivateOfferResponse Deserialize(byte[] buffer)
        {
            CreatePrivateOfferResponse instance = new CreatePrivateOfferResponse();
            // The MemoryStream is disposed once the loop has read to the end of the buffer; the
            // returned instance keeps no reference to it.
            using (var ms = new global::System.IO.MemoryStream(buffer))
                CreatePrivateOfferResponse.Deserialize(ms, instance);
            return instance;
        }

        public static CreatePrivateOfferResponse Deserialize(byte[] buffer, CreatePrivateOfferResponse instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                CreatePrivateOfferResponse.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads until the stream reports end, so the stream must contain exactly this one message;
        /// any bytes after it would be decoded as more fields of it.
        /// </summary>
        public static CreatePrivateOfferResponse Deserialize(global::System.IO.Stream stream, CreatePrivateOfferResponse instance)
        {
            while (true)
            {
                // A -1 here, at a key boundary, is the normal end of the message.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // A single-byte key is (field number << 3) | wire type; matching known keys here
                // skips the general key parser.
                switch (keyByte)
                {
                    // 10 is field 1 with wire type 2 (1 << 3 | 2), a length-prefixed nested
                    // message.
                    case 10:

                        // An existing header is decoded into in place, so a repeated field 1
                        // merges with the earlier one instead of replacing it.
                        if(instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        // 16 is field 2 as a varint. It is read as 64 bits and truncated, so a
                        // negative id that Serialize wrote sign-extended (-1 as
                        // 0xFFFFFFFFFFFFFFFF) comes back as -1.
                        instance.PrivateOfferId = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                }

                // Any other key is parsed in full here to learn its field and wire type, including
                // multi-byte keys for field numbers 16 and above.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // Field number 0 never occurs in valid data, so seeing it means the reader has
                // lost its place in the stream.
                if (field == 0)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                // Unknown fields are skipped according to their wire type, so fields this class
                // does not know do not stop decoding.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            
            return instance;
        }

        public static CreatePrivateOfferResponse DeserializeLengthDelimited(global::System.IO.Stream stream, CreatePrivateOfferResponse instance)
        {
            // limit is the prefix value plus the position after the prefix; for example, a prefix
            // of 5 that ends at position 3 gives a limit of 8. The stream must support Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on the limit ends the message; being past it means the last
                // value ran over the declared length.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // Unlike the unbounded loop, end of stream before the limit means a truncated
                // message and throws.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 10:

                        if(instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.PrivateOfferId = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                }

                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            
            return instance;
        }

        public static CreatePrivateOfferResponse DeserializeLength(global::System.IO.Stream stream, int length, CreatePrivateOfferResponse instance)
        {
            // The bounded loop of the length-delimited form, except the byte count comes from the
            // caller. A length of 0 returns at once, and a negative length throws on the first
            // check.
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
                    throw new global::System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 10:

                        if(instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.PrivateOfferId = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                }

                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                if (field == 0)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            
            return instance;
        }


        public byte[] ToBytes() {
            return SerializeToBytes(this);
        }
        public static void Serialize(global::System.IO.Stream stream, CreatePrivateOfferResponse instance)
        {
        	// Takes a scratch MemoryStream from the parser's shared stack, because the header's
        	// length must be known before its bytes are written.
        	var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // The check runs before anything is written, so a null header leaves the target stream
            // untouched.
            if (instance.Header == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");stream.WriteByte(10);

            // Clears whatever the previous user of the pooled stream left in it.
            msField.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
            // For example, a 7-byte header goes out as 0A 07 followed by those 7 bytes.
            uint lengthHeader = (uint)msField.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, lengthHeader);
            msField.WriteTo(stream);

            // Field 2 is written even when the id is 0, so the output always contains both fields.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.PrivateOfferId);
        	// Returns the scratch stream to the shared stack so later Serialize calls can reuse
        	// it.
        	SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }
        
        public static byte[] SerializeToBytes(CreatePrivateOfferResponse instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                CreatePrivateOfferResponse.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, CreatePrivateOfferResponse instance)
        {
            // The message is serialized to an array first because the varint length must come
            // before the body; a 9-byte body goes out as 09 followed by the 9 bytes.
            byte[] buffer = CreatePrivateOfferResponse.SerializeToBytes(instance);
            uint length = (uint)buffer.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
            stream.Write(buffer, 0, buffer.Length);
        }
        #endregion

    }
    #endregion
}
#pragma warning restore 1591, 0612, 3021
