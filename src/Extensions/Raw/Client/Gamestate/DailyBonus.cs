/*
 * Converts a message of three signed integer fields, numbered 1 to 3 and all varint-encoded, to
 * and from bytes with the SilentOrbit ProtocolBuffers runtime. The three decode loops share one
 * body: read a key byte, assign a known field inline, and otherwise parse and skip the field. They
 * stop at end of stream, at a varint length prefix read from the stream, or at a caller-supplied
 * length. Serialize writes all three fields in field-number order without skipping default values.
 * The byte-array and length-delimited helpers wrap these loops and Serialize.
 */
#pragma warning disable 1591, 0612, 3021

namespace Com.Elroria.Echaplatformserver.Protobuf.Gamestate
{

    #region Messages

    public class DailyBonus : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        #region Properties

        /// <summary>
        /// Holds the decoded integer exactly as received; this class does no time conversion, and 0
        /// is both the default and an encoded value.
        /// </summary>
        private int _NextFreeSpinTimestamp;
        /// <summary>
        /// DailyBonus NextFreeSpinTimestamp
        /// </summary>
        public int NextFreeSpinTimestamp
        {
            get { return _NextFreeSpinTimestamp; }
            set { _NextFreeSpinTimestamp = value; }
        }

        private int _Progress;
        /// <summary>
        /// DailyBonus Progress
        /// </summary>
        public int Progress
        {
            get { return _Progress; }
            set { _Progress = value; }
        }

        /// <summary>
        /// Like the other two fields, this is a signed int carried as a varint, so a negative value
        /// takes ten bytes on the wire.
        /// </summary>
        private int _SecondsUntilNextFreeSpin;
        /// <summary>
        /// DailyBonus SecondsUntilNextFreeSpin
        /// </summary>
        public int SecondsUntilNextFreeSpin
        {
            get { return _SecondsUntilNextFreeSpin; }
            set { _SecondsUntilNextFreeSpin = value; }
        }

        #endregion

        #region Get/Set with Object

        /// <summary>
        /// Decodes into this instance, so any of the three fields missing from the buffer keeps its
        /// previous value.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return DailyBonus.Deserialize(buffer, this);
        }

        #endregion
        #region Standard static Serialize / Deserialize methods

        /// <summary>
        /// Deserialize the instance from a stream
        /// </summary>
        public static DailyBonus Deserialize(global::System.IO.Stream stream)
        {
            var instance = new DailyBonus();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads a varint byte count, then exactly that many bytes of message.
        /// </summary>
        public static DailyBonus DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            DailyBonus instance = new DailyBonus();
            DailyBonus.DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static DailyBonus DeserializeLength(global::System.IO.Stream stream, int length)
        {
            DailyBonus instance = new DailyBonus();
            DailyBonus.DeserializeLength(stream, length, instance);
            return instance;
        }

        public static DailyBonus Deserialize(byte[] buffer)
        {
            DailyBonus instance = new DailyBonus();
            // The temporary MemoryStream is disposed after decoding; only the filled instance is
            // returned.
            using (var ms = new global::System.IO.MemoryStream(buffer))
                DailyBonus.Deserialize(ms, instance);
            return instance;
        }

        public static DailyBonus Deserialize(byte[] buffer, DailyBonus instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                DailyBonus.Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Stops only at end of stream, so the stream must hold this message alone; trailing bytes
        /// would be read as more fields.
        /// </summary>
        public static DailyBonus Deserialize(global::System.IO.Stream stream, DailyBonus instance)
        {
            while (true)
            {
                // A -1 at a key boundary is the normal end of the message.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;

                // Keys are (field << 3) | wire type with wire type 0 (varint): 8 is field 1, 16 is
                // field 2, and 24 is field 3.
                switch (keyByte)
                {
                    case 8:
                        // The value is read as 64 bits and cast to int; a sign-extended -1
                        // (0xFFFFFFFFFFFFFFFF) truncates back to -1.
                        instance.NextFreeSpinTimestamp = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Progress = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        // A repeated key simply overwrites the earlier value; the last occurrence
                        // wins.
                        continue;
                    case 24:
                        instance.SecondsUntilNextFreeSpin = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                }

                // Keys not matched above, including multi-byte keys for field numbers 16 and up,
                // are parsed here to get field and wire type.
                SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                uint field = key.Field;
                // Field number 0 is never valid, so it means the reader is out of sync with the
                // data.
                if (field == 0)
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                // Skips the value of an unknown field according to its wire type, so extra fields
                // from the sender are tolerated.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }

            
            return instance;
        }

        public static DailyBonus DeserializeLengthDelimited(global::System.IO.Stream stream, DailyBonus instance)
        {
            // The limit is the prefix value plus the position just after the prefix; a prefix of 6
            // ending at position 1 gives a limit of 7. The stream must report Position.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Stopping exactly on the limit ends the message; overshooting it means a value
                // ran past the declared length.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                // End of stream before the limit means the message was cut short, so this throws
                // instead of returning partial data.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();

                switch (keyByte)
                {
                    case 8:
                        instance.NextFreeSpinTimestamp = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Progress = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.SecondsUntilNextFreeSpin = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

        public static DailyBonus DeserializeLength(global::System.IO.Stream stream, int length, DailyBonus instance)
        {
            // The caller gives the byte count. A length of 0 returns the instance unchanged at
            // once, and a negative length makes the first check throw "Read past max limit".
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
                        instance.NextFreeSpinTimestamp = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 16:
                        instance.Progress = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 24:
                        instance.SecondsUntilNextFreeSpin = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
        public static void Serialize(global::System.IO.Stream stream, DailyBonus instance)
        {
        	var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // All three fields are always written, so an all-zero instance serializes to the 6
            // bytes 08 00 10 00 18 00.
            stream.WriteByte(8);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.NextFreeSpinTimestamp);

            stream.WriteByte(16);
            // Values of 128 and above take more than one byte; for example, a Progress of 300
            // becomes 10 AC 02.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Progress);

            stream.WriteByte(24);
            // The cast to ulong sign-extends a negative int, which is what lets the (int) cast in
            // the readers restore it.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.SecondsUntilNextFreeSpin);
        	SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }
        
        public static byte[] SerializeToBytes(DailyBonus instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                DailyBonus.Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, DailyBonus instance)
        {
            // For an all-zero instance this writes 06 followed by the 6 body bytes, 7 bytes in
            // all.
            byte[] buffer = DailyBonus.SerializeToBytes(instance);
            uint length = (uint)buffer.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
            stream.Write(buffer, 0, buffer.Length);
        }
        #endregion

    }
    #endregion
}
#pragma warning restore 1591, 0612, 3021
