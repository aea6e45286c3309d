/*
 * Holds one player's public record and converts it to and from the protocol buffers wire format.
 * The record has a required credential message, a list of level states, four integer counters and
 * a flag. Each read path runs one of three loops, and the loops differ only in where they stop: at
 * end of stream, at the end of a varint length prefix, or after a length the caller gives. Each
 * loop dispatches on the raw key byte and skips unknown fields. Writing goes through Serialize,
 * which borrows a scratch MemoryStream from the shared ProtocolParser.Stack to measure nested
 * messages before writing their length. ToBytes, SerializeToBytes and SerializeLengthDelimited all
 * wrap it.
 */
#pragma warning disable CS1591, CS0612
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo
{
    public class PublicPlayerInfo : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        public PublicPlayerInfo()
        {
        }

        /// <summary>
        /// Field 1, written under key byte 10. Serialize throws if this is null, so it must be set
        /// before any write.
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential Credentials { get; set; }

        /// <summary>
        /// Field 2, a varint. It is read back with ReadUInt64 cast to int, so only the low 32 bits
        /// are kept.
        /// </summary>
        public int NoGameProgressSince { get; set; }

        /// <summary>
        /// Field 3, repeated. It is null after construction, but each Deserialize overload replaces
        /// null with an empty list before reading, and entries are appended, never cleared.
        /// </summary>
        public List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState> LevelData { get; set; }
        /// <summary>
        /// Fields 4 to 7 are written on every Serialize, even when they hold their default, so a
        /// round trip keeps a zero or false as an explicit value on the wire.
        /// </summary>
        public int SendLifeEligibleSeconds { get; set; } = default(int);

        public int AskLifeEligibleSeconds { get; set; } = default(int);

        public bool IsAtFriendGate { get; set; } = default(bool);

        public int SecondsSinceLastGameProgress { get; set; } = default(int);

        /// <summary>
        /// Fills this instance instead of creating a new one, so any LevelData already present is
        /// kept and new entries are appended after it.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        #region Deserialize

        /// <summary>
        /// Reads until the stream reports end, so the stream must hold exactly this one message
        /// with nothing after it.
        /// </summary>
        public static PublicPlayerInfo Deserialize(Stream stream)
        {
            var instance = new PublicPlayerInfo();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the message, which is the form
        /// SerializeLengthDelimited writes.
        /// </summary>
        public static PublicPlayerInfo DeserializeLengthDelimited(Stream stream)
        {
            var instance = new PublicPlayerInfo();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// Reads exactly length bytes from the current position, so the stream must support
        /// Position.
        /// </summary>
        public static PublicPlayerInfo DeserializeLength(Stream stream, int length)
        {
            var instance = new PublicPlayerInfo();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static PublicPlayerInfo Deserialize(byte[] buffer)
        {
            var instance = new PublicPlayerInfo();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        /// <summary>
        /// Returns the same reference it was given, after filling it from buffer.
        /// </summary>
        public static PublicPlayerInfo Deserialize(byte[] buffer, PublicPlayerInfo instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static PublicPlayerInfo Deserialize(Stream stream, PublicPlayerInfo instance)
        {
            // Ensures repeated entries have a list to go into; an existing list is kept as is.
            if (instance.LevelData == null)
                instance.LevelData = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState>();
            while (true)
            {
                // Each known key fits in one byte, because the field number times eight plus the
                // wire type stays below 128, so the switch can compare the raw byte directly.
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    // 10 is field 1 shifted left by three, OR wire type 2 (length-delimited). A
                    // second occurrence merges into the existing Credentials instead of replacing
                    // it.
                    case 10:
                        if (instance.Credentials == null)
                            instance.Credentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
                        continue;
                    case 16:
                        // A negative value arrives as a ten-byte sign-extended varint. For
                        // example, -1 reads as 0xFFFFFFFFFFFFFFFF, and the int cast keeps the low
                        // 32 bits, giving -1 again.
                        instance.NoGameProgressSince = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        // 26 is field 3, wire type 2. Each occurrence adds one LevelState, which
                        // reads its own length prefix.
                        instance.LevelData.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream));
                        continue;
                    case 32:
                        instance.SendLifeEligibleSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.AskLifeEligibleSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        // 48 is field 6, wire type 0 (varint).
                        instance.IsAtFriendGate = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                    case 56:
                        instance.SecondsSinceLastGameProgress = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        {
                            // Any other byte lands here, including a known field number with an
                            // unexpected wire type (field 2 sent length-delimited would be 18).
                            // ReadKey finishes decoding a possibly multi-byte key from this first
                            // byte.
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Field 0 is not a legal protobuf field, so seeing it means the reader
                            // has lost its place in the data.
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            // Unknown fields are skipped according to their wire type instead of
                            // being rejected, so data carrying extra fields can still be read.
                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }

        /// <summary>
        /// Fields read here overwrite earlier scalar values on instance; fields absent from the
        /// data keep whatever instance already held.
        /// </summary>
        public static PublicPlayerInfo DeserializeLengthDelimited(Stream stream, PublicPlayerInfo instance)
        {
            if (instance.LevelData == null)
                instance.LevelData = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState>();
            // The limit is measured from the position just after the prefix, so the prefix bytes
            // themselves are not counted.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (true)
            {
                // Stopping exactly on the limit ends the message. Ending beyond it means a nested
                // read consumed bytes past the declared size, so it is treated as an error.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }


                int keyByte = stream.ReadByte();
                // Inside a declared length, running out of data is an error, unlike the
                // end-of-stream loop where end of stream is the normal stop.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        if (instance.Credentials == null)
                            instance.Credentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
                        continue;
                    case 16:
                        instance.NoGameProgressSince = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.LevelData.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream));
                        continue;
                    case 32:
                        instance.SendLifeEligibleSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.AskLifeEligibleSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        instance.IsAtFriendGate = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                    case 56:
                        instance.SecondsSinceLastGameProgress = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        {
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }

        public static PublicPlayerInfo DeserializeLength(Stream stream, int length, PublicPlayerInfo instance)
        {
            if (instance.LevelData == null)
                instance.LevelData = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState>();
            // Same as the length-delimited loop, but the caller supplies the length, so no prefix
            // is read. For example, Position 5 and length 20 give a limit of 25.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        if (instance.Credentials == null)
                            instance.Credentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
                        continue;
                    case 16:
                        instance.NoGameProgressSince = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.LevelData.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream));
                        continue;
                    case 32:
                        instance.SendLifeEligibleSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 40:
                        instance.AskLifeEligibleSeconds = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 48:
                        instance.IsAtFriendGate = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                    case 56:
                        instance.SecondsSinceLastGameProgress = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        {
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }
        #endregion
        #region Serialize

        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        public static void Serialize(Stream stream, PublicPlayerInfo instance)
        {
            // Borrowed from a shared pool and pushed back at the end. Each nested Serialize pops
            // its own buffer, so the one held here is not overwritten by credential or LevelState
            // serialization.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Checked before anything is written, so a missing credential leaves the output stream
            // untouched.
            if (instance.Credentials == null)
            {
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Credentials is required by the proto specification.");
            }
            stream.WriteByte(10);
            // The nested message is serialized into the scratch buffer first because its byte
            // length must be written before its content.
            msField.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(msField, instance.Credentials);
            uint msKey = (uint)msField.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msKey);
            msField.WriteTo(stream);
            stream.WriteByte(16);
            // The cast to ulong sign-extends negatives, so -1 is written as ten varint bytes, not
            // five.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.NoGameProgressSince);
            // A null list writes nothing, the same as an empty one; reading that data back
            // produces an empty list.
            if (instance.LevelData != null)
            {
                foreach (Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState wireField in instance.LevelData)
                {
                    stream.WriteByte(26);
                    // Cleared for each element so one entry's bytes never carry into the next
                    // entry's length or content.
                    msField.SetLength(0);
                    Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.Serialize(msField, wireField);
                    uint msWireFieldKey = (uint)msField.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msWireFieldKey);
                    msField.WriteTo(stream);
                }

            }

            stream.WriteByte(32);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.SendLifeEligibleSeconds);

            stream.WriteByte(40);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.AskLifeEligibleSeconds);
            stream.WriteByte(48);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsAtFriendGate);
            stream.WriteByte(56);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.SecondsSinceLastGameProgress);
            // Returning the buffer to the pool lets later Serialize calls reuse it.
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// ToArray copies the MemoryStream contents, so the returned array stays valid after the
        /// stream is disposed.
        /// </summary>
        public static byte[] SerializeToBytes(PublicPlayerInfo instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes into a separate array first so the total length is known before writing the
        /// varint prefix that DeserializeLengthDelimited expects.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, PublicPlayerInfo instance)
        {
            var data = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion
    }

}
