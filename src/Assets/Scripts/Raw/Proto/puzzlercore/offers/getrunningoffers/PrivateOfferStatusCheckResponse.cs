/*
 * Carries a reply about a private offer and converts it to and from the protocol buffers wire
 * format. The reply has a required response header, an error code and an optional text field. The
 * three read loops share the same field handling and differ only in how they find the end of the
 * message. Each loop first resets customError to noOfferForId, so a reply without field 2 reads as
 * that value. Serialize borrows a scratch stream from ProtocolParser.Stack to size the header,
 * writes the error code on every call, and writes QuestInfo only when it is not null.
 */
#pragma warning disable CS1591, CS0612
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers
{
    public class PrivateOfferStatusCheckResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        /// <summary>
        /// Wire values for field 2. Only 0 and 1 have descriptive names; 2 through 9 are declared
        /// under BUFFER_SLOT names. A number outside 0 to 9 read from the wire is still stored, as
        /// an enum value with no name.
        /// </summary>
        public enum CustomError
        {
            noOfferForId = 0,
            playerDontHaveOffer = 1,
            BUFFER_SLOT_2 = 2,
            BUFFER_SLOT_3 = 3,
            BUFFER_SLOT_4 = 4,
            BUFFER_SLOT_5 = 5,
            BUFFER_SLOT_6 = 6,
            BUFFER_SLOT_7 = 7,
            BUFFER_SLOT_8 = 8,
            BUFFER_SLOT_9 = 9
        }

        public PrivateOfferStatusCheckResponse()
        {
        }

        /// <summary>
        /// Field 1. Serialize throws when it is null, so it must be set before writing.
        /// </summary>
        public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

        /// <summary>
        /// Starts as noOfferForId (0), the same value each Deserialize call resets it to before
        /// reading.
        /// </summary>
        public PrivateOfferStatusCheckResponse.CustomError customError { get; set; } = Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError.noOfferForId;

        /// <summary>
        /// Backing field for QuestInfo; null means field 3 is left out when writing.
        /// </summary>
        private string _QuestInfo;
        public string QuestInfo
        {
            get { return _QuestInfo; }
            set { _QuestInfo = value; }
        }

        /// <summary>
        /// Reads into this instance. Header and QuestInfo keep their old values if the data lacks
        /// them, while customError is always reset.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        #region Deserialize

        /// <summary>
        /// Reads until end of stream, so the stream must contain only this message.
        /// </summary>
        public static PrivateOfferStatusCheckResponse Deserialize(Stream stream)
        {
            var instance = new PrivateOfferStatusCheckResponse();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects the varint length prefix that SerializeLengthDelimited writes.
        /// </summary>
        public static PrivateOfferStatusCheckResponse DeserializeLengthDelimited(Stream stream)
        {
            var instance = new PrivateOfferStatusCheckResponse();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static PrivateOfferStatusCheckResponse DeserializeLength(Stream stream, int length)
        {
            var instance = new PrivateOfferStatusCheckResponse();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static PrivateOfferStatusCheckResponse Deserialize(byte[] buffer)
        {
            var instance = new PrivateOfferStatusCheckResponse();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static PrivateOfferStatusCheckResponse Deserialize(byte[] buffer, PrivateOfferStatusCheckResponse instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static PrivateOfferStatusCheckResponse Deserialize(Stream stream, PrivateOfferStatusCheckResponse instance)
        {
            // Reset before reading so reusing an instance never carries over an earlier error
            // code; Header and QuestInfo get no such reset.
            instance.customError = Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError.noOfferForId;
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 10:
                        // A repeated header field merges into the existing header instead of
                        // replacing it.
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        // The cast has no range check. For example, a wire value of 12 becomes
                        // CustomError 12, which matches no named member.
                        instance.customError = (Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        // 26 is field 3, wire type 2. A later occurrence replaces an earlier one.
                        instance.QuestInfo = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    default:
                        {
                            // Any other byte, including field 2 sent with a non-varint wire type,
                            // is decoded as a full key and then skipped.
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Field 0 is never valid, so the reader has lost its place in the
                            // data.
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }

        public static PrivateOfferStatusCheckResponse DeserializeLengthDelimited(Stream stream, PrivateOfferStatusCheckResponse instance)
        {
            instance.customError = Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError.noOfferForId;
            // The varint prefix gives the body length, and the limit is counted from just after
            // it.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (true)
            {
                // Stopping exactly on the limit ends the message; going past it means a nested
                // header read ran beyond the declared size.
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }


                int keyByte = stream.ReadByte();
                // Running out of data before the limit is an error here, unlike the end-of-stream
                // loop.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.customError = (Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.QuestInfo = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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

        public static PrivateOfferStatusCheckResponse DeserializeLength(Stream stream, int length, PrivateOfferStatusCheckResponse instance)
        {
            instance.customError = Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError.noOfferForId;
            // The caller supplies the length, so no prefix is read. For example, Position 10 and
            // length 8 give a limit of 18.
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
                        if (instance.Header == null)
                            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
                            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.customError = (Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers.PrivateOfferStatusCheckResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.QuestInfo = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
        public static void Serialize(Stream stream, PrivateOfferStatusCheckResponse instance)
        {
            // Borrowed from the shared pool and pushed back at the end; ResponseHeader.Serialize
            // is expected to use its own buffer, leaving this one free to hold the header bytes.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // Checked before any byte is written, so a missing header leaves the output stream
            // untouched.
            if (instance.Header == null)
            {
                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
            }
            stream.WriteByte(10);
            // The header is serialized into the scratch buffer first because its byte length must
            // precede it on the wire.
            msField.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
            uint msKey = (uint)msField.Length;
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msKey);
            msField.WriteTo(stream);
            stream.WriteByte(16);
            // Written on every call, even when it is 0, so field 2 is present in every serialized
            // reply.
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);

            // A null QuestInfo is left out entirely, while an empty string is written as the key
            // followed by a zero length.
            if (instance.QuestInfo != null)
            {
                stream.WriteByte(26);
                // Encoded as UTF-8, so the length prefix counts bytes, not characters. For
                // example, "é" takes two bytes.
                SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.QuestInfo));
            }
            // Returns the scratch buffer so later calls can reuse it.
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// ToArray copies the contents, so the returned array outlives the disposed MemoryStream.
        /// </summary>
        public static byte[] SerializeToBytes(PrivateOfferStatusCheckResponse instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, PrivateOfferStatusCheckResponse instance)
        {
            // The message is serialized whole first so its byte count can be written as the varint
            // prefix before the data.
            var data = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion
    }

}
