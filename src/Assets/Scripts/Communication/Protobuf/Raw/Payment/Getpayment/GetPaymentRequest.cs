/*
 * Converts a payment request made of one required nested header between objects and protocol
 * buffer wire bytes. Reading runs one of three loops, which stop at end of stream, at a varint
 * length prefix, or after a length the caller gives. Each loop merges the header into any header
 * the instance already has. Serialize buffers the header in a scratch stream from
 * ProtocolParser.Stack to learn its length, writes it as field 1, and returns the stream to the
 * stack. The byte-array and length-delimited writers build on Serialize.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Getpayment
{
    public class GetPaymentRequest : IProtoBuf
    {
        public GetPaymentRequest()
        {
        }
        
        /// <summary>
        /// Required by proto specification.
        /// </summary>
        public global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header {get;set;}

        /// <summary>
        /// Fills this instance from the buffer and returns it; an existing Header is updated in
        /// place rather than replaced.
        /// </summary>
        public IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        public static GetPaymentRequest Deserialize(Stream stream)
        {
            var instance = new GetPaymentRequest();
            Deserialize(stream, instance);
            return instance;
        }

        public static GetPaymentRequest DeserializeLengthDelimited(Stream stream)
        {
            var instance = new GetPaymentRequest();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static GetPaymentRequest DeserializeLength(Stream stream, int length)
        {
            var instance = new GetPaymentRequest();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        /// <summary>
        /// Wraps the array in a MemoryStream and uses the end-of-stream reader, so the whole array
        /// is read as one message.
        /// </summary>
        public static GetPaymentRequest Deserialize(byte[] buffer)
        {
            var instance = new GetPaymentRequest();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static GetPaymentRequest Deserialize(byte[] buffer, GetPaymentRequest instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// No length limit applies here: reading continues until ReadByte returns -1, so any bytes
        /// after the message in the same stream would be parsed as its fields.
        /// </summary>
        public static GetPaymentRequest Deserialize(Stream stream, GetPaymentRequest instance)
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
                    // Key 10 encodes field 1 with wire type 2; the header's own length-delimited
                    // reader reads its length prefix and its body.
                    case 10:
                        if (instance.Header == null)
                            instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                }
                
			    // Fields with no single-byte match are skipped after their full key is decoded, so
			    // unknown fields are not kept; field number 0 is never valid and stops the read.
			    Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
			    if (key.Field == 0)
				    throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
			    ProtocolParser.SkipKey(stream, key);
            }

            return instance;
        }

        public static GetPaymentRequest DeserializeLengthDelimited(Stream stream, GetPaymentRequest instance)
        {
            // The varint read here is the message length; adding Position gives the absolute end,
            // so a length of 3 read from position 10 leaves Position at 11 and ends at 14.
            long limit = ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;
            while (true)
            {
                // Position equal to the limit is a normal end, and a position past it throws;
                // running out of bytes where a key should be throws EndOfStreamException.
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
        /// Takes the length from the caller instead of from the stream; otherwise it works the same
        /// as the length-delimited loop.
        /// </summary>
        public static GetPaymentRequest DeserializeLength(Stream stream, int length, GetPaymentRequest instance)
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

        public static void Serialize(Stream stream, GetPaymentRequest instance)
        {
            // The scratch stream is pushed back onto ProtocolParser.Stack after use so later
            // serializations can reuse it.
            var msField = ProtocolParser.Stack.Pop();

            // Header is required: a null header throws before the key byte is written.
            if (instance.Header == null)
                throw new ProtocolBufferException("Header is required by the proto specification.");
            stream.WriteByte(10);
            // The scratch stream is emptied first so only this header's bytes are measured and
            // copied; the header's length must be known before its prefix is written.
            msField.SetLength(0);
            global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField, instance.Header);
            uint num11 = (uint) msField.Length;
            ProtocolParser.WriteUInt32(stream, num11);
            msField.WriteTo(stream);

            ProtocolParser.Stack.Push(msField);
        }

        public static byte[] SerializeToBytes(GetPaymentRequest instance)
        {
            using(var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Builds the full byte array first so that its length can be written as a varint prefix
        /// ahead of it.
        /// </summary>
        public static void SerializeLengthDelimited(Stream stream, GetPaymentRequest instance)
        {
            byte[] buffer = SerializeToBytes(instance);
            ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }

}
