/*
 * Converts a three-field protocol buffer message to and from bytes with the SilentOrbit
 * ProtocolBuffers runtime: a signed int delta as field 1, an unsigned 64-bit total as field 2, and
 * a nested TrackingInformation as field 3. Decoding runs one of three loops that read a key byte,
 * handle the three known keys inline, and parse and skip any other field. The loops stop at end of
 * stream, at a varint length prefix, or at a caller-given length. Serialize writes the two
 * numbers, then the nested message through a pooled scratch stream so its length can be written
 * first.
 */
#pragma warning disable 1591, 0612, 3021

namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper
{

    #region Messages

    public class CurrencyFlowDetail : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        #region Properties

        /// <summary>
        /// Signed: a negative delta is written as a sign-extended 64-bit varint and truncated back
        /// to int when read, so it round-trips.
        /// </summary>
        private int _Delta;
        /// <summary>
        /// CurrencyFlowDetail delta
        /// </summary>
        public int Delta
        {
            get { return _Delta; }
            set { _Delta = value; }
        }

        /// <summary>
        /// Read and written as a full ulong with no cast, so unlike Delta it keeps all 64 bits.
        /// </summary>
        private ulong _Total;
        /// <summary>
        /// CurrencyFlowDetail total
        /// </summary>
        public ulong Total
        {
            get { return _Total; }
            set { _Total = value; }
        }

        /// <summary>
        /// Required when serializing, but it may be null after decoding a message that lacks field
        /// 3.
        /// </summary>
        private TrackingInformation _TrackingInfo;
        /// <summary>
        /// CurrencyFlowDetail TrackingInfo
        /// </summary>
        public TrackingInformation TrackingInfo
        {
            get { return _TrackingInfo; }
            set { _TrackingInfo = value; }
        }

        #endregion

        #region Get/Set with Object

        /// <summary>
        /// Decodes into this instance, so fields missing from the buffer keep their earlier values
        /// and an existing TrackingInfo is merged into.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return CurrencyFlowDetail.Deserialize(buffer, this);
        }

        #endregion
        #region Standard static Serialize / Deserialize methods

        /// <summary>
        /// Deserialize the instance from a stream
        /// </summary>
        public static CurrencyFlowDetail Deserialize(global::System.IO.Stream stream)
        {
            var instance = new CurrencyFlowDetail();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects the varint length prefix that SerializeLengthDelimited writes.
        /// </summary>
        public static CurrencyFlowDetail DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            CurrencyFlowDetail instance = new CurrencyFlowDetail();
            CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static CurrencyFlowDetail DeserializeLength(global::System.IO.Stream stream, int length)
        {
            CurrencyFlowDetail instance = new CurrencyFlowDetail();
            CurrencyFlowDetail.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static CurrencyFlowDetail Deserialize(byte[] buffer)
        {
            CurrencyFlowDetail instance = new CurrencyFlowDetail();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                CurrencyFlowDetail.Deserialize(ms, instance);
            return instance;
        }

        public static CurrencyFlowDetail Deserialize(byte[] buffer, CurrencyFlowDetail instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                CurrencyFlowDetail.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads until end of stream, so the stream must contain only this message.
        /// </summary>
        public static CurrencyFlowDetail Deserialize(global::System.IO.Stream stream, CurrencyFlowDetail instance)
        {
            while (true)
            {
                // A -1 at a key boundary is the normal end of the message.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // Single-byte keys are (field << 3) | wire type: 8 is field 1 varint, 16 is field
                // 2 varint, and 26 is field 3 length-delimited (3 << 3 | 2).
                switch (keyByte)
                {
                    case 8:
                        // Truncating the 64-bit read restores a negative delta; -50 was written
                        // sign-extended and comes back as -50.
                        instance.Delta = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Total = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:

                        // An existing TrackingInfo is decoded into in place, so a repeated field 3
                        // merges with it instead of replacing it.
                        if(instance.TrackingInfo == null)
                            instance.TrackingInfo = TrackingInformation.DeserializeLengthDelimited(stream);
                        else
                            TrackingInformation.DeserializeLengthDelimited(stream, instance.TrackingInfo);
                        continue;
                }

                // Any other key is decoded in full here, which also covers multi-byte keys for
                // field numbers 16 and above.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // Field number 0 is never valid, so it means the reader has lost its place in the
                // data.
                if (field == 0)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                // Unknown fields are skipped by wire type, so the reader tolerates fields it does
                // not define.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            
            return instance;
        }

        public static CurrencyFlowDetail DeserializeLengthDelimited(global::System.IO.Stream stream, CurrencyFlowDetail instance)
        {
            // The limit is the length prefix plus the position after it; a prefix of 20 ending at
            // position 2 gives a limit of 22. The stream must support Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reaching the limit exactly ends the message; passing it means a nested value ran
                // over the declared length.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // End of stream inside the declared length means a truncated message and throws.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 8:
                        instance.Delta = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Total = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:

                        if(instance.TrackingInfo == null)
                            instance.TrackingInfo = TrackingInformation.DeserializeLengthDelimited(stream);
                        else
                            TrackingInformation.DeserializeLengthDelimited(stream, instance.TrackingInfo);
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

        public static CurrencyFlowDetail DeserializeLength(global::System.IO.Stream stream, int length, CurrencyFlowDetail instance)
        {
            // The limit comes from the caller. A length of 0 returns immediately with nothing
            // read, and a negative length throws "Read past max limit" on the first check.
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
                    case 8:
                        instance.Delta = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Total = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:

                        if(instance.TrackingInfo == null)
                            instance.TrackingInfo = TrackingInformation.DeserializeLengthDelimited(stream);
                        else
                            TrackingInformation.DeserializeLengthDelimited(stream, instance.TrackingInfo);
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
        public static void Serialize(global::System.IO.Stream stream, CurrencyFlowDetail instance)
        {
        	// Takes a pooled scratch stream so TrackingInfo can be serialized first and its byte
        	// length written ahead of it.
        	var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // A Delta of -1 is written as 08 followed by ten bytes, nine FF and then 01, because
            // the cast sign-extends it to 64 bits.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Delta);

            // Written even when 0, so the output always starts with fields 1 and 2.
            stream.WriteByte(16);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, instance.Total);

            // Delta and Total are already in the stream when this check runs, so their bytes
            // remain there if it throws.
            if (instance.TrackingInfo == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("TrackingInfo is required by the proto specification.");stream.WriteByte(26);

            // Empties the pooled stream before reuse so no bytes from an earlier message leak into
            // this field.
            msField.SetLength(0);
            TrackingInformation.Serialize(msField, instance.TrackingInfo);
            // For a 12-byte TrackingInfo the output continues 1A 0C followed by those 12 bytes.
            uint lengthTrackingInfo = (uint)msField.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, lengthTrackingInfo);
            msField.WriteTo(stream);

        	// Returns the scratch stream to the shared stack for later Serialize calls.
        	SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }
        
        public static byte[] SerializeToBytes(CurrencyFlowDetail instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                CurrencyFlowDetail.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, CurrencyFlowDetail instance)
        {
            // The message is serialized to an array first so its total length is known before the
            // varint prefix is written.
            byte[] buffer = CurrencyFlowDetail.SerializeToBytes(instance);
            uint length = (uint)buffer.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
            stream.Write(buffer, 0, buffer.Length);
        }
        #endregion

    }
    #endregion
}
#pragma warning restore 1591, 0612, 3021
