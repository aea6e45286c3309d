/*
 * Converts a response holding an optional response header and a repeated list of private offer
 * states between protocol buffer wire format and objects. Every public entry point funnels into
 * one of three read loops that differ only in where they stop: at the end of the stream, at a
 * varint length prefix read first, or at a length the caller supplies. Each loop dispatches on the
 * raw key byte, hands nested messages to ResponseHeader and PrivateOfferState, and skips fields it
 * does not know. On the write side, each nested message is written into a pooled buffer from
 * ProtocolParser.Stack first, so that its length can go on the wire before its bytes.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Getallprivateofferstates
{
    
    
    /// <summary>ProtocolBuffer class Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Getallprivateofferstates.GetAllPrivateOfferStatesResponse</summary>
    public class GetAllPrivateOfferStatesResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        public GetAllPrivateOfferStatesResponse()
        {
        }
        
        /// <summary>
        /// Field 1 on the wire, with key byte 10. It is optional for writing, because Serialize
        /// omits it when null. On read, a second occurrence is merged into the existing object
        /// rather than replacing it.
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
        {
            get;
            set;
        }
        
        /// <summary>
        /// Field 2, repeated, with key byte 18 written once per element. The readers create the
        /// list when it is null and afterwards only append to it, so reading into an instance that
        /// already holds entries keeps those entries.
        /// </summary>
        public System.Collections.Generic.List<PrivateOfferState> OfferStates
        {
            get;
            set;
        }
        
        /// <summary>
        /// Fills this instance from the buffer and returns it. Offer states already in the list
        /// stay there, and the decoded ones are appended after them.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        
        /// <summary>
        /// Reads fields until the stream reports its end, so the stream must hold exactly this one
        /// message and nothing after it.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse Deserialize(System.IO.Stream stream)
        {
            var instance = new GetAllPrivateOfferStatesResponse();
            Deserialize(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Expects a varint byte count in front of the message body, which is the layout
        /// SerializeLengthDelimited writes.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new GetAllPrivateOfferStatesResponse();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }
        
        /// <summary>
        /// Reads exactly length bytes starting at the current position. The stream must therefore
        /// support reading Position.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new GetAllPrivateOfferStatesResponse();
            DeserializeLength(stream, length, instance);
            return instance;
        }
        
        /// <summary>
        /// An empty buffer yields an instance with a null Header and an empty OfferStates list.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse Deserialize(byte[] buffer)
        {
            var instance = new GetAllPrivateOfferStatesResponse();
            using (var ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        public static GetAllPrivateOfferStatesResponse Deserialize(byte[] buffer, GetAllPrivateOfferStatesResponse instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
            {
                Deserialize(ms, instance);
            }
            return instance;
        }
        
        /// <summary>
        /// The loop ends only when ReadByte returns -1. That is the sole way out, so any trailing
        /// bytes are parsed as further fields.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse Deserialize(System.IO.Stream stream, GetAllPrivateOfferStatesResponse instance)
        {
            // The list is created up front so that the field 2 case can always call Add.
            if ((instance.OfferStates == null))
            {
                instance.OfferStates = new System.Collections.Generic.List<PrivateOfferState>();
            }
            for (; ; )
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                // Fast path for keys, which are (field << 3) | wire type and fit in one byte for
                // fields 1–15. Here 10 means field 1 and 18 means field 2, both with wire type 2
                // (length-delimited). Any other byte falls through to the generic key reader.
                switch (keyByte)
                {
                    case 10:
                        {
                            // A repeated Header is merged into the existing object, matching the
                            // protobuf rule that an embedded message seen twice on the wire is
                            // combined.
                            if ((instance.Header == null))
                            {
                                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                            }
                            else
                            {
                                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                            }
                            continue;
                        }
                    case 18:
                        {
                            // Each key 18 adds one PrivateOfferState, and each one reads its own
                            // length prefix.
                            instance.OfferStates.Add(PrivateOfferState.DeserializeLengthDelimited(stream));
                            continue;
                        }
                }
                // Rebuilds the full key starting from the byte already consumed, reading further
                // varint bytes when the tag spans more than one byte.
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey(((byte)(keyByte)), stream);
                uint field = key.Field;
                // Field number 0 is never valid in protobuf, so it marks a misaligned or corrupt
                // stream.
                if ((field == 0))
                {
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                // Unknown fields are skipped according to their wire type and are not stored, so
                // reserialising drops them.
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        
        /// <summary>
        /// Uses the same dispatch as the unbounded reader but is bounded by a length prefix. It
        /// needs a stream whose Position can be read.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse DeserializeLengthDelimited(System.IO.Stream stream, GetAllPrivateOfferStatesResponse instance)
        {
            if ((instance.OfferStates == null))
            {
                instance.OfferStates = new System.Collections.Generic.List<PrivateOfferState>();
            }
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            // Turns the byte count into an absolute end offset. For example, if the prefix is 5
            // and Position is 11 after reading it, limit becomes 16, and the loop stops after 5
            // body bytes.
            limit += stream.Position;
            for (; ; )
            {
                // Landing exactly on limit ends the message. Going past it means a field ran
                // beyond the declared size, and that is reported instead of reading on into the
                // next message.
                if ((stream.Position >= limit))
                {
                    if ((stream.Position == limit))
                    {
                        break;
                    }
                    else
                    {
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                    }
                }
                int keyByte = stream.ReadByte();
                // Unlike the unbounded reader, reaching end of stream before limit is an error
                // here, because the prefix promised more bytes.
                if (keyByte == -1)
                {
                    throw new System.IO.EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        {
                            if ((instance.Header == null))
                            {
                                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                            }
                            else
                            {
                                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                            }
                            continue;
                        }
                    case 18:
                        {
                            instance.OfferStates.Add(PrivateOfferState.DeserializeLengthDelimited(stream));
                            continue;
                        }
                }
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey(((byte)(keyByte)), stream);
                uint field = key.Field;
                if ((field == 0))
                {
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        
        /// <summary>
        /// Works like DeserializeLengthDelimited, except that the caller supplies the byte count
        /// instead of it being read from the stream.
        /// </summary>
        public static GetAllPrivateOfferStatesResponse DeserializeLength(System.IO.Stream stream, int length, GetAllPrivateOfferStatesResponse instance)
        {
            if ((instance.OfferStates == null))
            {
                instance.OfferStates = new System.Collections.Generic.List<PrivateOfferState>();
            }
            // For example, Position 20 with length 8 gives limit 28. A length of 0 returns at once
            // without reading anything.
            long limit = (stream.Position + length);
            for (; ; )
            {
                if ((stream.Position >= limit))
                {
                    if ((stream.Position == limit))
                    {
                        break;
                    }
                    else
                    {
                        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                    }
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new System.IO.EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        {
                            if ((instance.Header == null))
                            {
                                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                            }
                            else
                            {
                                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                            }
                            continue;
                        }
                    case 18:
                        {
                            instance.OfferStates.Add(PrivateOfferState.DeserializeLengthDelimited(stream));
                            continue;
                        }
                }
                var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey(((byte)(keyByte)), stream);
                uint field = key.Field;
                if ((field == 0))
                {
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                }
                SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            }
            return instance;
        }
        
        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        
        /// <summary>
        /// Writes the fields in field-number order, Header then OfferStates, and puts no length
        /// prefix on the message itself.
        /// </summary>
        public static void Serialize(System.IO.Stream stream, GetAllPrivateOfferStatesResponse instance)
        {
            // Borrows a reusable MemoryStream from the shared pool, which is pushed back after the
            // last field.
            var stack = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // A null Header is simply left off the wire.
            if ((instance.Header != null))
            {
                stream.WriteByte(10);
                // The buffer is cleared and the nested message written into it first, because the
                // message's length has to precede its bytes.
                stack.SetLength(0);
                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(stack, instance.Header);
                uint HeaderKeySize = ((uint)(stack.Length));
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, HeaderKeySize);
                stack.WriteTo(stream);
            }
            if ((instance.OfferStates != null))
            {
                // Every element produces its own key, length and body, and an empty list writes
                // nothing. For example, two states of 4 and 6 bytes produce 18, 4, four bytes,
                // then 18, 6, six bytes.
                foreach (var element in instance.OfferStates)
                {
                    stream.WriteByte(18);
                    stack.SetLength(0);
                    PrivateOfferState.Serialize(stack, element);
                    uint OfferStatesKeySize = ((uint)(stack.Length));
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, OfferStatesKeySize);
                    stack.WriteTo(stream);
                }
            }
            // Returns the pooled buffer for the next serialiser to use.
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(stack);
        }
        
        /// <summary>
        /// Writes into a fresh MemoryStream and copies its contents out as an array.
        /// </summary>
        public static byte[] SerializeToBytes(GetAllPrivateOfferStatesResponse instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        
        public static void SerializeLengthDelimited(System.IO.Stream stream, GetAllPrivateOfferStatesResponse instance)
        {
            // The message is rendered to an array first so that its length can be written as a
            // varint prefix. A 3-byte message, for example, gets the single prefix byte 3.
            byte[] buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint)(buffer.Length)));
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
