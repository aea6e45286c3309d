/*
 * Converts a response message between objects and protocol buffer wire bytes; the message carries
 * a nested header, a list of nested messages and a queued-message count. Reading runs one of three
 * loops, ending at end of stream, at a varint length prefix, or after a byte count the caller
 * passes. Each loop dispatches on the key byte to fill the three fields. Serialize writes the
 * header and each list entry as length-delimited fields through one reused scratch stream, then
 * writes the count as a varint. The byte-array, length-delimited and IProtoBuf entry points all
 * wrap these two paths.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Getmessages
{
    public class GetMessagesResponse : IProtoBuf
    {
        public GetMessagesResponse()
        {
        }
        
        /// <summary>
        /// Required by proto specification.
        /// </summary>
        public global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header {get;set;}
        /// <summary>
        /// Entries decoded from field 2 are appended to this list; when serializing, a null list
        /// writes no entries, the same as an empty one.
        /// </summary>
        public List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage> Messages {get;set;}

        /// <summary>
        /// Required by proto specification.
        /// </summary>
        public int QueuedMessages {get;set;}

        /// <summary>
        /// Reads into this object, so Messages already in the list are kept and new ones are
        /// appended after them.
        /// </summary>
        public IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        public static GetMessagesResponse Deserialize(Stream stream)
        {
            var instance = new GetMessagesResponse();
            Deserialize(stream, instance);
            return instance;
        }

        public static GetMessagesResponse DeserializeLengthDelimited(Stream stream)
        {
            var instance = new GetMessagesResponse();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static GetMessagesResponse DeserializeLength(Stream stream, int length)
        {
            var instance = new GetMessagesResponse();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static GetMessagesResponse Deserialize(byte[] buffer)
        {
            var instance = new GetMessagesResponse();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static GetMessagesResponse Deserialize(byte[] buffer, GetMessagesResponse instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// The list is created before reading so field 2 entries can be appended; an instance
        /// reused for several reads collects the messages from all of them.
        /// </summary>
        public static GetMessagesResponse Deserialize(Stream stream, GetMessagesResponse instance)
        {
            if (instance.Messages == null)
                instance.Messages = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    // Key 10 is field 1, length-delimited (1 << 3 | 2): the header, merged into
                    // any header already present.
                    case 10:
                        if (instance.Header == null)
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    // Key 18 is field 2, length-delimited (2 << 3 | 2); each occurrence is one
                    // message, so repeated keys build the list in wire order.
                    case 18:
                        instance.Messages.Add(global::Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream));
                        continue;
                    // Key 24 is field 3 with varint wire type (3 << 3 | 0); the 64-bit varint is
                    // cast to int, which keeps its low 32 bits, and a later occurrence overwrites
                    // an earlier one.
                    case 24:
                        instance.QueuedMessages = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                }
                
			    // Other keys, including multi-byte ones, are decoded fully and their values
			    // skipped without being stored; field number 0 means the stream is misaligned.
			    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
			    if (key.Field == 0)
				    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			    ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }

        public static GetMessagesResponse DeserializeLengthDelimited(Stream stream, GetMessagesResponse instance)
        {
            if (instance.Messages == null)
                instance.Messages = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage>();
            // Reads the varint byte count and then adds Position to get the end offset: a count of
            // 12 read at position 40 with a one-byte prefix gives a limit of 53.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Reaching the limit exactly ends the message; going past it means a nested field
                // crossed the boundary, and running out of bytes where a key should be throws
                // EndOfStreamException.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        if (instance.Header == null)
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        instance.Messages.Add(global::Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream));
                        continue;
                    case 24:
                        instance.QueuedMessages = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                }
                
			    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
			    if (key.Field == 0)
				    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			    ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }

        /// <summary>
        /// Same as the length-delimited reader, except that the caller passes the byte count and no
        /// prefix is read.
        /// </summary>
        public static GetMessagesResponse DeserializeLength(Stream stream, int length, GetMessagesResponse instance)
        {
            if (instance.Messages == null)
                instance.Messages = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage>();
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                    {
                        break;
                    }
                    throw new ProtocolBufferException("Read past max limit");
                }
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    throw new EndOfStreamException();
                }
                switch (keyByte)
                {
                    case 10:
                        if (instance.Header == null)
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        instance.Messages.Add(global::Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream));
                        continue;
                    case 24:
                        instance.QueuedMessages = (int)ProtocolParser.ReadUInt64(stream);
                        continue;
                }
                
			    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
			    if (key.Field == 0)
				    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			    ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }

        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }

        public static void Serialize(Stream stream, GetMessagesResponse instance)
        {
            // One scratch stream from ProtocolParser.Stack is reused for the header and for each
            // message, then pushed back at the end.
            var msField = ProtocolParser.Stack.Pop();

            // Header is required; a null header throws before any byte reaches the output.
            if (instance.Header == null)
                throw new ProtocolBufferException("Header is required by the proto specification.");
            stream.WriteByte(10);
            msField.SetLength(0);
            global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
            uint num11 = (uint) msField.Length;
            ProtocolParser.WriteUInt32(stream, num11);
            msField.WriteTo(stream);
            if (instance.Messages != null)
            {
                foreach (var kvInstanceMessages in instance.Messages)
                {
                    stream.WriteByte(18);
                    // The scratch stream is reset for each entry so each length prefix counts only
                    // the current message; without the reset, it would also count and copy earlier
                    // entries.
                    msField.SetLength(0);
                    global::Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.Serialize(msField, kvInstanceMessages);
                    uint num12 = (uint) msField.Length;
                    ProtocolParser.WriteUInt32(stream, num12);
                    msField.WriteTo(stream);
                }
            }
            // The count is written as a 64-bit varint: an int of -1 is sign-extended to
            // 0xFFFFFFFFFFFFFFFF and takes ten bytes, and the reader's cast to int turns it back
            // into -1.
            stream.WriteByte(24);
            ProtocolParser.WriteUInt64(stream, ((ulong)instance.QueuedMessages));

            ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(GetMessagesResponse instance)
        {
            using(var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The whole message is built in memory first because its length must be written in front
        /// of it.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, GetMessagesResponse instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

}
