/*
 * Carries a RequestHeader and an OfferId and converts them to and from protobuf bytes with
 * SilentOrbit ProtocolParser. The Header is a nested message. The readers pass it to
 * RequestHeader.DeserializeLengthDelimited, and Serialize encodes it into a borrowed scratch
 * stream so its length can be written before its bytes. Serialize throws when Header is null and
 * always writes OfferId. Every public read overload ends in one of three loops, which differ only
 * in how they find the end of the message: end of stream, a length prefix, or a length passed in.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers
{
    public class PrivateOfferStatusCheckRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        public PrivateOfferStatusCheckRequest() {}

        /// <summary>
        /// Field 1, wire type 2, tag byte 10. It must be set before serializing. When reading, an
        /// existing Header object is filled in rather than replaced.
        /// </summary>
        private Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader _Header;
        public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        /// <summary>
        /// Field 2, a varint with tag byte 16. For example, 300 is written as 10 AC 02. A negative
        /// value takes the ten-byte varint form and is restored by the int cast on reading.
        /// </summary>
        private int _OfferId;
        public int OfferId
        {
            get { return _OfferId; }
            set { _OfferId = value; }
        }

    #region ProtoBuf serialization methods

        /// <summary>
        /// Parses into this object. A Header already attached is read into, not swapped for a new
        /// one.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }

        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
       
        /// <summary>
        /// Read from file
        /// </summary>
        public static PrivateOfferStatusCheckRequest Deserialize(global::System.IO.Stream stream)
        {
            var instance = new PrivateOfferStatusCheckRequest();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Read from file with known length
        /// </summary>
        public static PrivateOfferStatusCheckRequest DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            // Expects a varint length, as written by SerializeLengthDelimited, followed by exactly
            // that many bytes.
            var instance = new PrivateOfferStatusCheckRequest();
            DeserializeLengthDelimited(stream, instance);
			return instance;
        }
        /// <summary>
        /// Read from file with known length
        /// </summary>
        public static PrivateOfferStatusCheckRequest DeserializeLength(global::System.IO.Stream stream, int length)
        {
            // length is counted from the current Position. A length of 0 returns an object with no
            // Header.
            var instance = new PrivateOfferStatusCheckRequest();
            DeserializeLength(stream, length, instance);
			return instance;
        }
	    
        /// <summary>
        /// Normal read from byte array
        /// </summary>
		public static PrivateOfferStatusCheckRequest Deserialize(byte[] buffer)
		{
            // The whole array is treated as one message that ends where the array ends.
            var instance = new PrivateOfferStatusCheckRequest();
            using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);

			return instance;
		}
		
        /// <summary>
        /// Normal read from byte array
        /// </summary>
		public static PrivateOfferStatusCheckRequest Deserialize(byte[] buffer, PrivateOfferStatusCheckRequest instance)
		{
            using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);

			return instance;
		}
        /// <summary>
        /// Normal read from stream
        /// </summary>
        public static PrivateOfferStatusCheckRequest Deserialize(global::System.IO.Stream stream, PrivateOfferStatusCheckRequest instance)
        {
            // Stops only at the end of the stream. The nested header is bounded by its own prefix,
            // but this outer message is not.
            while (true)
            {
                var prefix = stream.ReadByte();
                if (prefix == -1)
                    break;
            
                switch (prefix)
                {
                    // 10 is field 1 with wire type 2, the length-delimited Header.
                    case 10:
                        // A new RequestHeader is created only when none exists yet. A repeated
                        // field 1 is read into the same object.
                        if (instance.Header == null)
			                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
						    Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        // The 64-bit varint is truncated to int.
                        instance.OfferId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    // Unknown tags are decoded from the consumed byte onward and their data
                    // skipped, so messages with extra fields still parse. Field 0 throws because
                    // it means the reader has lost alignment.
                    default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)prefix, stream);
                        if (key.Field == 0)
                            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        /// <summary>
        /// Read fields known length form the stream.
        /// </summary>
        public static PrivateOfferStatusCheckRequest DeserializeLengthDelimited(global::System.IO.Stream stream, PrivateOfferStatusCheckRequest instance)
        {
            // The prefix gives the body length, and adding Position makes it an absolute end. For
            // example, a prefix of 9 that finishes at Position 1 gives a limit of 10.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;

            while (true)
            {
                // Stopping exactly at limit is the only normal exit. Overshooting throws.
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

                // The prefix promised more bytes than the stream holds, so this throws.
                int prefix = stream.ReadByte();
                if (prefix == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (prefix)
                {
                    // After the header reader returns, the next limit check catches a header whose
                    // bytes ran past this message's end.
                    case 10:
                        if (instance.Header == null)
		                    instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
	                        Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.OfferId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)prefix, stream);
                        if (key.Field == 0)
                            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }

        /// <summary>
        /// Read fields known length form the stream.
        /// </summary>
        public static PrivateOfferStatusCheckRequest DeserializeLength(global::System.IO.Stream stream, int length, PrivateOfferStatusCheckRequest instance)
        {
            // The caller gives the size instead of a prefix. A negative length makes limit fall
            // behind Position and throws at once.
            long limit = stream.Position + length;

            while (true)
            {
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

                // Ending before limit throws EndOfStreamException.
                int prefix = stream.ReadByte();
                if (prefix == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (prefix)
                {
                    // The Header is read the same way as in the other two loops.
                    case 10:
                        if (instance.Header == null)
		                    instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                        else
	                        Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.OfferId = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    default:
                        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)prefix, stream);
                        if (key.Field == 0)
                            throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
                        
                        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                        continue;
                }
            }

            return instance;
        }


        /// <summary>
        /// Writes Header, then OfferId. A header that encodes to 5 bytes with OfferId 7 gives 0A
        /// 05, then the five header bytes, then 10 07.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, PrivateOfferStatusCheckRequest instance)
        {
            // The scratch stream from the shared Stack holds the encoded header until its length
            // is known.
            global::System.IO.MemoryStream msTemp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // Required field
            if (instance.Header == null)
                throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");

            // The tag goes out first, because the length has to sit between the tag and the header
            // body.
            stream.WriteByte(10);
            // Clears whatever an earlier user left in the shared scratch stream, so the measured
            // length covers only this header.
            msTemp.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msTemp, instance.Header);
            // The length is measured after encoding, since a nested message's size must be written
            // before its bytes.
            var HeaderLength = (uint)msTemp.Length;
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, HeaderLength);
            // WriteTo copies the scratch stream's entire contents, regardless of its Position.
            msTemp.WriteTo(stream);

            // Required field
            stream.WriteByte(16);
            // Written even when it is 0.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.OfferId);

            // Hands the scratch stream back for later Serialize calls.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
        }
        /// <summary>
        /// Uses a fresh MemoryStream and returns exactly the bytes written.
        /// </summary>
        public static byte[] SerializeToBytes(PrivateOfferStatusCheckRequest instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Builds the array first so its length can be written as a varint before the data, the
        /// form DeserializeLengthDelimited reads.
        /// </summary>
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, PrivateOfferStatusCheckRequest instance)
        {
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    #endregion
    }
}
