/*
 * Converts a two-field protocol buffer message to and from bytes with the SilentOrbit
 * ProtocolBuffers runtime: a nested request header as field 1 and a boolean flag as field 2. Every
 * decode entry point ends in one of three loops that read a key byte, handle the two known keys
 * inline, and parse and skip any other field. The loops stop at end of stream, at a varint length
 * prefix, or at a caller-supplied length. Serialize requires a header, writes it through a pooled
 * scratch stream so its length comes first, and then always writes the flag.
 */
#pragma warning disable 1591, 0612, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Dailybonus.Dailybonusspin
{

    #region Messages

    /// <summary>
    /// DailyBonusSpinRequest
    /// </summary>
    public class DailyBonusSpinRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        #region Properties

        /// <summary>
        /// Must be set before serializing, or Serialize throws; it stays null after decoding a
        /// message without field 1.
        /// </summary>
        private Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader _Header;
        /// <summary>
        /// DailyBonusSpinRequest header
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        /// <summary>
        /// Defaults to false, and decoding a message without field 2 leaves the current value in
        /// place.
        /// </summary>
        private bool _FreeSpinAssumed;
        /// <summary>
        /// DailyBonusSpinRequest freeSpinAssumed
        /// </summary>
        public bool FreeSpinAssumed
        {
            get { return _FreeSpinAssumed; }
            set { _FreeSpinAssumed = value; }
        }

        #endregion

        #region Get/Set with Object

        /// <summary>
        /// Decodes into this instance instead of a new one, so absent fields keep their values and
        /// an existing header is merged into.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return DailyBonusSpinRequest.Deserialize(buffer, this);
        }

        #endregion
        #region Standard static Serialize / Deserialize methods

        /// <summary>
        /// Deserialize the instance from a stream
        /// </summary>
        public static DailyBonusSpinRequest Deserialize(global::System.IO.Stream stream)
        {
            var instance = new DailyBonusSpinRequest();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint byte count and then exactly that many bytes of message.
        /// </summary>
        public static DailyBonusSpinRequest DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            DailyBonusSpinRequest instance = new DailyBonusSpinRequest();
            DailyBonusSpinRequest.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static DailyBonusSpinRequest DeserializeLength(global::System.IO.Stream stream, int length)
        {
            DailyBonusSpinRequest instance = new DailyBonusSpinRequest();
            DailyBonusSpinRequest.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static DailyBonusSpinRequest Deserialize(byte[] buffer)
        {
            DailyBonusSpinRequest instance = new DailyBonusSpinRequest();
            // The MemoryStream wraps the caller's buffer and is disposed after decoding.
            using (var ms = new global::System.IO.MemoryStream(buffer))
                DailyBonusSpinRequest.Deserialize(ms, instance);
            return instance;
        }

        public static DailyBonusSpinRequest Deserialize(byte[] buffer, DailyBonusSpinRequest instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                DailyBonusSpinRequest.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Runs until end of stream, so the stream must hold this message alone; following bytes
        /// would be read as more fields.
        /// </summary>
        public static DailyBonusSpinRequest Deserialize(global::System.IO.Stream stream, DailyBonusSpinRequest instance)
        {
            while (true)
            {
                // A -1 at a key boundary is the normal end of the message.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // Single-byte keys are (field << 3) | wire type: 10 is field 1 as a nested message
                // (1 << 3 | 2), and 16 is field 2 as a varint.
                switch (keyByte)
                {
                    case 10:

                        // An existing header is decoded into in place, so a repeated field 1
                        // merges with the earlier one.
                        if(instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        // The flag is carried as a varint; a repeated field 2 overwrites the
                        // earlier value.
                        instance.FreeSpinAssumed = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                }

                // Any other key, including multi-byte keys for field numbers 16 and up, is parsed
                // here to get field and wire type.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // Field number 0 is never valid, so the data is out of step with the reader.
                if (field == 0)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                // Unknown fields are skipped by wire type rather than rejected.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            
            return instance;
        }

        public static DailyBonusSpinRequest DeserializeLengthDelimited(global::System.IO.Stream stream, DailyBonusSpinRequest instance)
        {
            // The limit is the prefix value plus the position after it; a prefix of 4 ending at
            // position 1 gives a limit of 5. The stream must report Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Stopping exactly at the limit ends the message; overshooting it means a value
                // ran past the declared length.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // End of stream before the limit means the message was cut short, so this throws.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 10:

                        if(instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.FreeSpinAssumed = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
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

        public static DailyBonusSpinRequest DeserializeLength(global::System.IO.Stream stream, int length, DailyBonusSpinRequest instance)
        {
            // The byte count comes from the caller. A length of 0 returns at once with the
            // instance unchanged, and a negative length throws on the first check.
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
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.FreeSpinAssumed = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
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
        public static void Serialize(global::System.IO.Stream stream, DailyBonusSpinRequest instance)
        {
        	// Takes a scratch MemoryStream from the parser's shared stack to hold the header,
        	// whose length has to be written before its bytes.
        	var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // The check comes before any write, so a null header leaves the target stream
            // unchanged.
            if (instance.Header == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");stream.WriteByte(10);

            // Resets the pooled stream so no bytes left by an earlier user are counted in the
            // header length.
            msField.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField, instance.Header);
            // For example, a 6-byte header is written as 0A 06 followed by those 6 bytes.
            uint lengthHeader = (uint)msField.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, lengthHeader);
            msField.WriteTo(stream);

            // Field 2 is written even when false, so the message always ends with 10 00 or 10 01.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.FreeSpinAssumed);
        	// Returns the scratch stream to the shared stack so later calls can reuse it.
        	SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }
        
        public static byte[] SerializeToBytes(DailyBonusSpinRequest instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                DailyBonusSpinRequest.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, DailyBonusSpinRequest instance)
        {
            // The message is serialized to an array first because the varint length prefix must
            // come before the body.
            byte[] buffer = DailyBonusSpinRequest.SerializeToBytes(instance);
            uint length = (uint)buffer.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
            stream.Write(buffer, 0, buffer.Length);
        }
        #endregion

    }
    #endregion
}
#pragma warning restore 1591, 0612, 3021
