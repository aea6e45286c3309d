/*
 * Encodes and decodes a friend gate record in the protocol buffer wire format through the
 * SilentOrbit ProtocolParser. Every decode entry point ends in one of three key-byte loops that
 * differ only in where they stop: at end of stream, at a varint length prefix read first, or at a
 * length the caller gives. Before reading, each loop makes sure the credential list exists and
 * resets UnlockedByHardCurrency to false. The other scalars keep whatever the instance already
 * held. Serialize writes fields 1 to 5 in order, staging each credential in a pooled MemoryStream
 * to learn its length.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Gamestate
{
    public class FriendGateData : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        /// <summary>
        /// Field 1, a varint.
        /// </summary>
        public uint FriendGateId
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 2, a varint. Decoding keeps only the low 32 bits of the 64-bit value read.
        /// Encoding widens the int to ulong, so -1 goes out as 2^64 - 1 in ten bytes and comes back
        /// as -1.
        /// </summary>
        public int AutomaticUnlockTimeStamp
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 3, a repeated field. Each element is its own length-delimited entry with key byte
        /// 26, and decoding appends to this list.
        /// </summary>
        public global::System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential> FriendCredentials
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 4. It is the only field the decode loops reset before reading, so it reads as
        /// false when the stream leaves it out.
        /// </summary>
        public bool UnlockedByHardCurrency
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 5, encoded like AutomaticUnlockTimeStamp and cut to 32 bits in the same way on
        /// read.
        /// </summary>
        public int SecondsUntilAutomaticUnlock
        {
            get;
            set;
        }

        // SilentOrbit.ProtocolBuffers.IProtoBuf
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            // Decodes into this object. Credentials in the buffer are added to those already in
            // the list, and absent scalar fields other than UnlockedByHardCurrency keep their
            // values.
            return Deserialize(buffer, this);
        }

        /// <summary>
        /// Reads a bare message that runs to the end of the stream.
        /// </summary>
        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData Deserialize(global::System.IO.Stream stream)
        {
            global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance = new global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData();
            global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData.Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects a varint byte count before the message, matching SerializeLengthDelimited.
        /// </summary>
        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance = new global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        /// <summary>
        /// For a message whose byte count the caller knows, counted from the current position.
        /// </summary>
        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData DeserializeLength(global::System.IO.Stream stream, int length)
        {
            global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance = new global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData Deserialize(byte[] buffer)
        {
            global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance = new global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData();
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        
        /// <summary>
        /// Decodes the whole buffer into the given instance and returns that same instance.
        /// </summary>
        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData Deserialize(byte[] buffer, global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            using (var ms = new global::System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData Deserialize(global::System.IO.Stream stream, global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            // The list is created when missing but never cleared. Decoding twice into one instance
            // therefore keeps the first set of credentials and adds the second.
            if (instance.FriendCredentials == null)
                instance.FriendCredentials = new global::System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential>();
            // The reset makes a stream without field 4 decode as false, instead of keeping a value
            // from an earlier use of the instance.
            instance.UnlockedByHardCurrency = (bool)false;
            // The loop ends only when ReadByte returns -1, since there is no length to check
            // against.
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                // Key bytes are (field number << 3) | wire type. So 8, 16, 32 and 40 are fields 1,
                // 2, 4 and 5 as varints, and 26 is field 3, length-delimited.
                switch (keyByte)
                {
                    case 8:
                        instance.FriendGateId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 16:
                        // The cast keeps the low 32 bits, so a varint of 4294967297 (2^32 + 1)
                        // becomes 1.
                        instance.AutomaticUnlockTimeStamp = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        // Each occurrence of key 26 carries one credential with its own length
                        // prefix, so repeated entries are added to the list in stream order.
                        instance.FriendCredentials.Add(Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream));
                        continue;
                    case 32:
                        instance.UnlockedByHardCurrency = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                    case 40:
                        instance.SecondsUntilAutomaticUnlock = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        // Unknown fields, including ones whose key needs more than one byte, are
                        // decoded by ReadKey and skipped by wire type, so a stream with extra
                        // fields still decodes.
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        // A zero field number cannot occur in a valid stream, so it is treated as
                        // a read that has lost its place.
                        if(key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }
                
            return instance;
        }
        
        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData DeserializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            if (instance.FriendCredentials == null)
                instance.FriendCredentials = new global::System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential>();
            instance.UnlockedByHardCurrency = (bool)false;
            // A prefix of 12, read when the position is then 40, gives a limit of 52. Reading must
            // land exactly on 52, or an error is thrown. Position requires a seekable stream.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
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
                // Running out of bytes before the limit is an error, because the prefix promised
                // more.
                if (keyByte == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (keyByte)
                {
                    case 8:
                        instance.FriendGateId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 16:
                        instance.AutomaticUnlockTimeStamp = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.FriendCredentials.Add(Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream));
                        continue;
                    case 32:
                        instance.UnlockedByHardCurrency = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                    case 40:
                        instance.SecondsUntilAutomaticUnlock = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

        public static global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData DeserializeLength(global::System.IO.Stream stream, int length, global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            if (instance.FriendCredentials == null)
                instance.FriendCredentials = new global::System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential>();
            instance.UnlockedByHardCurrency = (bool)false;
            // The length is counted from the current position, which must be readable, so the
            // stream has to support seeking.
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
                        instance.FriendGateId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
                        continue;
                    case 16:
                        instance.AutomaticUnlockTimeStamp = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.FriendCredentials.Add(Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream));
                        continue;
                    case 32:
                        instance.UnlockedByHardCurrency = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
                        continue;
                    case 40:
                        instance.SecondsUntilAutomaticUnlock = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
        public static void Serialize(global::System.IO.Stream stream, global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            // Pooled scratch stream used to measure each credential before it is written, and
            // pushed back at the end.
            global::System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // All scalar fields are written even when zero, so an encoded record always holds
            // fields 1, 2, 4 and 5.
            stream.WriteByte(8);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.FriendGateId);
            stream.WriteByte(16);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.AutomaticUnlockTimeStamp);
            // A null list writes nothing for field 3, which decodes the same as an empty list.
            if (instance.FriendCredentials != null)
            {
                foreach (var element in instance.FriendCredentials)
                {
                    stream.WriteByte(26);
                    // Cleared before each element, so one credential's bytes do not carry into the
                    // next element's length.
                    msField.SetLength(0);
                    Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(msField, element);
                    uint length = (uint)msField.Length;
                    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length);
                    msField.WriteTo(stream);
                }
            }

            // Key byte for field 4, that is (4 << 3) | 0.
            stream.WriteByte(32);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.UnlockedByHardCurrency);
            stream.WriteByte(40);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.SecondsUntilAutomaticUnlock);
            // Returns the scratch stream to the pool for reuse by later Serialize calls.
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
        /// Serializes into a new MemoryStream and returns a copy of its contents.
        /// </summary>
        public static byte[] SerializeToBytes(global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData.Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(global::System.IO.Stream stream, global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData instance)
        {
            // The full byte array is built first, since its length has to be written as a varint
            // before it. DeserializeLengthDelimited reads this form back.
            byte[] buffer = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.FriendGateData.SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
