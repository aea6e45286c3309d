/*
 * Encodes and decodes a level-finish request in the protocol buffer wire format, using the
 * SilentOrbit ProtocolParser helpers. The Deserialize overloads all lead into three loops that
 * read one key byte at a time and dispatch on it. One loop reads until the stream ends, one stops
 * at a varint length prefix it reads first, and one stops after a length the caller passes.
 * Serialize writes fields 1 to 4 in order, staging each nested message in a pooled MemoryStream
 * from ProtocolParser.Stack to learn its length before writing it. The byte-array and
 * length-prefixed writers wrap Serialize.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel
{
    public class FinishLevelRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        /// <summary>
        /// Field 1, a nested message that Serialize requires to be non-null. Decoding into an
        /// instance that already holds a header merges the new bytes into that object instead of
        /// replacing it.
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 2, a nested message with the same required and merge rules as Header.
        /// </summary>
        public Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState LevelData
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 3, sent as a varint. Decoding casts the number straight to the enum, so a value
        /// other than 0 or 1 is kept as an enum value with no named member.
        /// </summary>
        public global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState FinishState
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 4, a varint. When a stream holds it more than once, the last value read wins.
        /// </summary>
        public uint CreatureId
        {
            get;
            set;
        }

        // SilentOrbit.ProtocolBuffers.IProtoBuf
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            // Decodes into this object rather than a new one, so fields absent from the buffer
            // keep their current values, and then returns this.
            return Deserialize(buffer, this);
        }

        /// <summary>
        /// These numbers are what field 3 carries on the wire.
        /// </summary>
        public enum LevelFinishState
        {
            WON = 0,
            LOST = 1,
        }

        /// <summary>
        /// Reads a bare message whose end is the end of the stream, so nothing may follow it in the
        /// stream.
        /// </summary>
        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest Deserialize(global::System.IO.Stream stream)
        {
            global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance = new global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest();
            global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the message, in the form SerializeLengthDelimited
        /// writes.
        /// </summary>
        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance = new global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// For a message whose byte count the caller already knows, such as one taken from an
        /// enclosing field.
        /// </summary>
        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest DeserializeLength(global::System.IO.Stream stream, int length)
        {
            global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance = new global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// The buffer must hold exactly one bare message, and reading stops at the end of the
        /// buffer.
        /// </summary>
        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest Deserialize(byte[] buffer)
        {
            global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance = new global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Fills the given instance, merging with what it already holds, and returns that same
        /// instance.
        /// </summary>
        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest Deserialize(byte[] buffer, global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest Deserialize(global::System.IO.Stream stream, global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            // With no length to go by, the loop ends only when ReadByte reports end of stream. A
            // stream cut off between two fields therefore yields a partly filled message without
            // an error.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                // Each case matches a whole key byte, which is (field number << 3) | wire type.
                // For example, 10 is field 1 with wire type 2 (length-delimited) and 24 is field 3
                // with wire type 0 (varint). The keys for all four fields here fit in one byte.
                switch (keyByte)
                {
                    case 10:
                        // A second occurrence of field 1 is merged into the existing header, as
                        // the wire format's merge rule for embedded messages requires.
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        if (instance.LevelData == null)
                            instance.LevelData = Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream);
                        else
                            Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream, instance.LevelData);
                        continue;
                    case 24:
                        // The varint is read as 64 bits, so any encoded value is consumed in full
                        // before the cast to the enum.
                        instance.FinishState = (global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.CreatureId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    default:
                        // Any other key byte, including the first byte of a multi-byte key for
                        // field numbers above 15, is decoded in full by ReadKey so that the
                        // unknown field can be skipped by its wire type.
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        // Field number 0 is not valid in the wire format, and here it signals that
                        // reading has lost its place in the stream.
                        if(key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
                
            return instance;
        }
        
        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest DeserializeLengthDelimited(global::System.IO.Stream stream, global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            // The prefix becomes an absolute end position. A prefix of 5, read when the position
            // is then 100, gives a limit of 105. Reading Position means the stream must support
            // seeking.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on limit is the normal end. A position past it means the last
                // field ran over the declared length, which is reported as an error.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    else
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                // Unlike the unbounded loop, running out of bytes before limit is an error,
                // because the prefix promised more bytes.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (keyByte)
                {
                    case 10:
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        if (instance.LevelData == null)
                            instance.LevelData = Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream);
                        else
                            Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream, instance.LevelData);
                        continue;
                    case 24:
                        instance.FinishState = (global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.CreatureId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
                
            return instance;
        }

        public static global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest DeserializeLength(global::System.IO.Stream stream, int length, global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            // The caller's length is counted from the current position, so the stream must sit at
            // the first key byte of the message.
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
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        if (instance.LevelData == null)
                            instance.LevelData = Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream);
                        else
                            Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.DeserializeLengthDelimited(stream, instance.LevelData);
                        continue;
                    case 24:
                        instance.FinishState = (global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.LevelFinishState)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 32:
                        instance.CreatureId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if(key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
                
            return instance;
        }

        /// <summary>
        /// Serialize the instance into the stream
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            // The scratch MemoryStream comes from a shared pool, so nested messages are measured
            // without allocating a new stream on each call.
            global::System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // A null Header or LevelData aborts with an exception, and any bytes already written
            // to stream stay there.
            if (instance.Header == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
            else
            {
                // The nested message goes into msField first, because its varint length must be
                // written before its bytes.
                stream.WriteByte(10);
                // The pooled stream may still hold bytes from an earlier use, and they would
                // otherwise be counted in the length and copied out.
                msField.SetLength(0);
                Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField, instance.Header);
                uint length = (uint)msField.Length;
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                msField.WriteTo(stream);
            }

            if (instance.LevelData == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("LevelData is required by the proto specification.");
            else
            {
                stream.WriteByte(18);
                msField.SetLength(0);
                Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate.LevelState.Serialize(msField, instance.LevelData);
                uint length = (uint)msField.Length;
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                msField.WriteTo(stream);
            }

            // The scalars are always written, even when zero. For example, FinishState LOST gives
            // the bytes 24, 1, and CreatureId 300 gives 32, 172, 2.
            stream.WriteByte(24);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.FinishState);
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CreatureId);
            // Returns the scratch stream to the pool for the next Serialize call.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }
        
        /// <summary>
        /// Gives the bare message bytes, with no length prefix.
        /// </summary>
        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }

        /// <summary>
        /// Serializes into a fresh MemoryStream and copies its contents out with ToArray.
        /// </summary>
        public static byte[] SerializeToBytes(global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(global::System.IO.Stream stream, global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest instance)
        {
            // The whole message is built first, because its byte count must be written as a varint
            // before it.
            byte[] buffer = global::Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel.FinishLevelRequest.SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
