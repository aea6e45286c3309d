/*
 * Converts a request message that holds one nested header between objects and protocol buffer wire
 * bytes. The static Deserialize overloads create or fill an instance and then run one of three
 * read loops. The loops differ only in where they stop: at end of stream, at a varint length
 * prefix, or after a byte count the caller passes. Serialize writes the header as field 1 through
 * a scratch stream so that the header's byte length can be written ahead of it. The byte-array and
 * length-delimited writers, and the IProtoBuf ToObject and ToBytes methods, all build on these two
 * paths.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Getmessages
{
    /// <summary>
    /// Header is the only field this type knows; any other field found while reading is skipped and
    /// not kept, so it is lost if the object is serialized again.
    /// </summary>
    public class GetMessagesRequest : IProtoBuf
    {
        public GetMessagesRequest()
        {
        }
        
        /// <summary>
        /// Required by proto specification.
        /// </summary>
        public global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header {get;set;}

        /// <summary>
        /// Reads the bytes into this object rather than a new one, so a header that is already set
        /// is merged with the incoming one instead of replaced; returns this.
        /// </summary>
        public IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        public static GetMessagesRequest Deserialize(Stream stream)
        {
            var instance = new GetMessagesRequest();
            Deserialize(stream, instance);
            return instance;
        }

        public static GetMessagesRequest DeserializeLengthDelimited(Stream stream)
        {
            var instance = new GetMessagesRequest();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static GetMessagesRequest DeserializeLength(Stream stream, int length)
        {
            var instance = new GetMessagesRequest();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static GetMessagesRequest Deserialize(byte[] buffer)
        {
            var instance = new GetMessagesRequest();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Fills the given instance, so values it already holds stay unless the buffer overwrites
        /// them.
        /// </summary>
        public static GetMessagesRequest Deserialize(byte[] buffer, GetMessagesRequest instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reads keys until ReadByte returns -1, so the message must take up the rest of the
        /// stream; a header missing from the input is not reported here, and Header stays null.
        /// </summary>
        public static GetMessagesRequest Deserialize(Stream stream, GetMessagesRequest instance)
        {
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                {
                    break;
                }
                switch (keyByte)
                {
                    // Key byte 10 is field 1 with wire type 2 (1 << 3 | 2), the length-delimited
                    // header; an existing Header is filled in place, so a second occurrence merges
                    // into the first.
                    case 10:
                        if (instance.Header == null)
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                }
                
			    // Keys that match no single-byte case, including multi-byte keys and unknown
			    // fields, are decoded in full and their values skipped; field number 0 never
			    // occurs in valid input, so it means the stream is misaligned.
			    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
			    if (key.Field == 0)
				    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			    ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }

        public static GetMessagesRequest DeserializeLengthDelimited(Stream stream, GetMessagesRequest instance)
        {
            // The varint is the message's byte count; adding Position turns it into an absolute
            // end offset, e.g. a count of 5 read from position 0 leaves Position at 1 and sets the
            // limit to 6.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Landing exactly on the limit ends the message; going past it means a field ran
                // over the boundary, and running out of bytes where a key should be throws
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
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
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
        /// Same loop as the length-delimited reader, but the caller supplies the byte count and no
        /// prefix is read.
        /// </summary>
        public static GetMessagesRequest DeserializeLength(Stream stream, int length, GetMessagesRequest instance)
        {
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
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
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

        public static void Serialize(Stream stream, GetMessagesRequest instance)
        {
            // Borrows a scratch stream from ProtocolParser.Stack; it is pushed back at the end so
            // later serializations can reuse it.
            var msField = ProtocolParser.Stack.Pop();

            // Header is required, so a null header throws before any byte is written to the output
            // stream.
            if (instance.Header == null)
                throw new ProtocolBufferException("Header is required by the proto specification.");
            stream.WriteByte(10);
            // Emptying the scratch stream keeps bytes from an earlier use out of the measured
            // length; the header is written here first so its length is known before the prefix
            // goes out.
            msField.SetLength(0);
            global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField, instance.Header);
            uint num11 = (uint) msField.Length;
            ProtocolParser.WriteUInt32(stream, num11);
            msField.WriteTo(stream);

            ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(GetMessagesRequest instance)
        {
            using(var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Serializes into a temporary array first because the varint length prefix has to be
        /// written before the message bytes.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, GetMessagesRequest instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

}
