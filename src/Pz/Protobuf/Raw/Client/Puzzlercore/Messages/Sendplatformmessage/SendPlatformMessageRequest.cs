/*
 * Reads and writes a request carrying a required header, a list of receiver credentials and a
 * required message, each as a length-delimited nested message in protocol buffer wire format. As
 * in ResponseHeader, the readers share one loop that differs only in where it stops: end of
 * stream, a varint length prefix, or a length the caller gives. Each reader makes sure Receivers
 * is a list, then merges into the given instance: repeated header or message records update the
 * existing objects, and each receiver record is appended. Serialize renders every nested message
 * into a scratch stream taken from ProtocolParser.Stack, so its length can be written before its
 * bytes.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using System.Collections.Generic;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Sendplatformmessage
{
    public class SendPlatformMessageRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
    {

        /// <summary>
        /// Merges into this object rather than a fresh one, so receivers already in the list stay
        /// and new ones are appended after them.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        public SendPlatformMessageRequest() {}

        /// <summary>
        /// Field 1 is required when writing, but a reader leaves it null if the data lacks it.
        /// </summary>
        public global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

        /// <summary>
        /// Field 2 is repeated, with one wire record per credential. The readers replace a null
        /// list with an empty one, and Serialize skips a null list.
        /// </summary>
        public List<global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential> Receivers { get; set; }

        /// <summary>
        /// Field 3 is required when writing and may still be null after reading.
        /// </summary>
        public global::Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage Message { get; set; }

        public static SendPlatformMessageRequest Deserialize(System.IO.Stream stream)
        {
            var instance = new SendPlatformMessageRequest();
            Deserialize(stream, instance);
            return instance;
        } 

        public static SendPlatformMessageRequest DeserializeLengthDelimited(System.IO.Stream stream)
        {
            var instance = new SendPlatformMessageRequest();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static SendPlatformMessageRequest DeserializeLength(System.IO.Stream stream, int length)
        {
            var instance = new SendPlatformMessageRequest();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static SendPlatformMessageRequest Deserialize(byte[] buffer)
        {
            var instance = new SendPlatformMessageRequest();
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        /// <summary>
        /// Reuses instance, so fields absent from the buffer keep their values and Receivers grows
        /// instead of being replaced.
        /// </summary>
        public static SendPlatformMessageRequest Deserialize(byte[] buffer, SendPlatformMessageRequest instance)
        {
            using (var ms = new System.IO.MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static SendPlatformMessageRequest Deserialize(System.IO.Stream stream, SendPlatformMessageRequest instance)
        {
            // The list must exist before the loop because field 2 records call Add. An existing
            // list is kept, not cleared.
            if (instance.Receivers == null)
                instance.Receivers = new List<global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                
                // Keys 10, 18 and 26 are fields 1, 2 and 3 with wire type 2 (length-delimited).
                // Each nested reader starts with the stream at that submessage's length prefix.
                switch (keyByte)
                {
                    case 10:
                        // A second header record merges into the existing Header object instead of
                        // replacing it. The same holds for Message below.
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        // Each field 2 record adds one new credential in wire order, and
                        // duplicates are kept.
                        instance.Receivers.Add(Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream));
                        continue;
                    case 26:
                        if (instance.Message == null)
                            instance.Message = Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream);
                        else
                            Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream, instance.Message);
                        continue;
                    default:
                        // Any other key is decoded in full and skipped, including a known field
                        // number with an unexpected wire type. Field 0 means the stream is
                        // misaligned.
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            

            return instance;
        }

        public static SendPlatformMessageRequest DeserializeLengthDelimited(System.IO.Stream stream, SendPlatformMessageRequest instance)
        {
            if (instance.Receivers == null)
                instance.Receivers = new List<global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential>();
            // The limit counts from just after the prefix. For example, a prefix of 40 ending at
            // position 2 gives a limit of 42, and a nested record running past 42 triggers the
            // overshoot error.
            long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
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
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        instance.Receivers.Add(Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream));
                        continue;
                    case 26:
                        if (instance.Message == null)
                            instance.Message = Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream);
                        else
                            Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream, instance.Message);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            

            return instance;
        }

        public static SendPlatformMessageRequest DeserializeLength(System.IO.Stream stream, int length, SendPlatformMessageRequest instance)
        {
            if (instance.Receivers == null)
                instance.Receivers = new List<global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential>();
            // The caller gives the body length, and no prefix is read.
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
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 18:
                        instance.Receivers.Add(Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream));
                        continue;
                    case 26:
                        if (instance.Message == null)
                            instance.Message = Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream);
                        else
                            Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.DeserializeLengthDelimited(stream, instance.Message);
                        continue;
                    default:
                        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                        if (key.Field == 0)
                            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                    continue;
                }
            }
            

            return instance;
        }

        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }

        public static void Serialize(System.IO.Stream stream, SendPlatformMessageRequest instance)
        {
            // One scratch stream is reused for every nested message. It goes back on the Stack at
            // the end so later Serialize calls can take it.
            var msLocal_1 = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // This check runs before anything is written, so a missing Header leaves the stream
            // untouched. A missing Message is found only after fields 1 and 2 are already written.
            if (instance.Header == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
            stream.WriteByte((byte)10);
            // Clearing the scratch stream makes its length cover only this submessage. Because the
            // length varint must come before the bytes, the submessage is rendered here first. For
            // a 12-byte header, the output is 10, then 12, then the 12 bytes.
            msLocal_1.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msLocal_1, instance.Header);
            uint length1 = (uint)msLocal_1.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length1);
            msLocal_1.WriteTo(stream);


            if (instance.Receivers != null)
            {
                foreach (var instanceReceivers in instance.Receivers)
                {
                    // Receivers are not packed: each credential gets its own key 18 and length
                    // prefix, so three receivers produce three records.
                    stream.WriteByte((byte)18);
                    msLocal_1.SetLength(0);
                    Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(msLocal_1, instanceReceivers);
                    uint length2 = (uint)msLocal_1.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length2);
                    msLocal_1.WriteTo(stream);

                }
            }

            if (instance.Message == null)
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Message is required by the proto specification.");
            stream.WriteByte((byte)26);
            msLocal_1.SetLength(0);
            Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessage.Serialize(msLocal_1, instance.Message);
            uint length3 = (uint)msLocal_1.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length3);
            msLocal_1.WriteTo(stream);
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msLocal_1);
        }

        /// <summary>
        /// Returns a fresh array copied from a temporary MemoryStream. It holds the message body
        /// with no length prefix, which ToBytes and SerializeLengthDelimited both rely on.
        /// </summary>
        public static byte[] SerializeToBytes(SendPlatformMessageRequest instance)
        {
            using (var ms = new System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// The body is built in its own array first. Its length is then written as a varint before
        /// it, which is the framing DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(System.IO.Stream stream, SendPlatformMessageRequest instance)
        {
            var buffer = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
            stream.Write(buffer, 0, buffer.Length);
        }
    }
}
