/*
 * Holds a ResponseHeader, a CustomError code, a test scenario name and a JSON text, and converts
 * them to and from protobuf bytes with SilentOrbit ProtocolParser. Reading goes through one of
 * three loops that differ only in where they stop. Each loop first resets customError to
 * TEST_SCENARIO_UNKNOWN and leaves the header and the two strings as they were. Serialize requires
 * a Header, encodes it into a borrowed scratch stream to learn its length, always writes
 * customError, and writes each string only when it is not null. The JSON text is carried as an
 * ordinary string; nothing here parses it.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Splitrun.Playertestcaseinfo
{
    public class PlayerTestCaseInfoResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        /// <summary>
        /// These codes travel as field 2, a varint with tag byte 16. The cast used when reading
        /// accepts any number, so a value outside 0 to 9 produces an unnamed enum value rather than
        /// an exception.
        /// </summary>
        public enum CustomError
        {
            TEST_SCENARIO_UNKNOWN = 0,
            BUFFER_SLOT_1 = 1,
            BUFFER_SLOT_2 = 2,
            BUFFER_SLOT_3 = 3,
            BUFFER_SLOT_4 = 4,
            BUFFER_SLOT_5 = 5,
            BUFFER_SLOT_6 = 6,
            BUFFER_SLOT_7 = 7,
            BUFFER_SLOT_8 = 8,
            BUFFER_SLOT_9 = 9,
        }
        
        public PlayerTestCaseInfoResponse() {}

        /// <summary>
        /// Field 1, wire type 2, tag byte 10. It must be non-null when serializing. When reading,
        /// an existing object is filled in place.
        /// </summary>
        private Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader _Header;
        public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
        {
            get { return _Header; }
            set { _Header = value; }
        }

        /// <summary>
        /// Starts at 0, the same value every reader resets it to, so a message without field 2
        /// reads as TEST_SCENARIO_UNKNOWN.
        /// </summary>
        private PlayerTestCaseInfoResponse.CustomError _customError = PlayerTestCaseInfoResponse.CustomError.TEST_SCENARIO_UNKNOWN;

        public PlayerTestCaseInfoResponse.CustomError customError
        {
            get { return _customError; }
            set { _customError = value; }
        }

        /// <summary>
        /// Field 3, tag byte 26, UTF-8 text. Null is left out on writing, while an empty string is
        /// written with length 0.
        /// </summary>
        private string _TestScenarioName;
        public string TestScenarioName
        {
            get { return _TestScenarioName; }
            set { _TestScenarioName = value; }
        }

        /// <summary>
        /// Field 4, tag byte 34 (4*8+2). It is handled the same way as TestScenarioName.
        /// </summary>
        private string _TestCaseInfoJson;
        public string TestCaseInfoJson
        {
            get { return _TestCaseInfoJson; }
            set { _TestCaseInfoJson = value; }
        }

    #region ProtoBuf serialization methods

        /// <summary>
        /// Parses buffer into this object. customError is reset, but the header and the strings
        /// keep their values when the buffer lacks them.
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
        public static PlayerTestCaseInfoResponse Deserialize(global::System.IO.Stream stream)
        {
            // Starts from a new object, so every field the input omits keeps its default.
            var instance = new PlayerTestCaseInfoResponse();
            Deserialize(stream, instance);
            return instance;
        }
        /// <summary>
        /// Read from file with known length
        /// </summary>
        public static PlayerTestCaseInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream)
        {
            // The stream must support Position, because the loop compares it against the end
            // derived from the prefix.
            var instance = new PlayerTestCaseInfoResponse();
            DeserializeLengthDelimited(stream, instance);
			return instance;
        }
        /// <summary>
        /// Read from file with known length
        /// </summary>
        public static PlayerTestCaseInfoResponse DeserializeLength(global::System.IO.Stream stream, int length)
        {
            // length counts bytes from the current Position. A length of 0 gives an object with
            // only defaults.
            var instance = new PlayerTestCaseInfoResponse();
            DeserializeLength(stream, length, instance);
			return instance;
        }
	    
        /// <summary>
        /// Normal read from byte array
        /// </summary>
		public static PlayerTestCaseInfoResponse Deserialize(byte[] buffer)
		{
            // Parses the whole array as a single message.
            var instance = new PlayerTestCaseInfoResponse();
            using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);

			return instance;
		}
		
        /// <summary>
        /// Normal read from byte array
        /// </summary>
		public static PlayerTestCaseInfoResponse Deserialize(byte[] buffer, PlayerTestCaseInfoResponse instance)
		{
            using (var ms = new global::System.IO.MemoryStream(buffer))
				Deserialize(ms, instance);

			return instance;
		}
        /// <summary>
        /// Normal read from stream
        /// </summary>
        public static PlayerTestCaseInfoResponse Deserialize(global::System.IO.Stream stream, PlayerTestCaseInfoResponse instance)
        {
            // Only customError is reset. When an instance is reused and field 2 is missing, it
            // therefore reads as TEST_SCENARIO_UNKNOWN instead of keeping the previous code.
            instance.customError = PlayerTestCaseInfoResponse.CustomError.TEST_SCENARIO_UNKNOWN;
            while (true)
            {
                // Reads until ReadByte returns -1, so no data may follow the message in the
                // stream.
                var prefix = stream.ReadByte();
                if (prefix == -1)
                    break;
            
                switch (prefix)
                {
                    // 10 is field 1 with wire type 2, the nested ResponseHeader.
                    case 10:
                        // A header object is created only when none exists yet. Otherwise the
                        // existing one is read into.
                        if (instance.Header == null)
			                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
						    Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        // The 64-bit varint is cast straight to the enum without any range check.
                        instance.customError = (PlayerTestCaseInfoResponse.CustomError) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        // Whichever occurrence of field 3 comes last is the value that stays.
                        instance.TestScenarioName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 34:
                        instance.TestCaseInfoJson = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    // Unknown fields are decoded from the byte already read and then skipped.
                    // Field number 0 throws because it means the reader has lost track of the
                    // data.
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
        public static PlayerTestCaseInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream, PlayerTestCaseInfoResponse instance)
        {
            // The reset happens before the prefix is read, so it applies even when the message
            // turns out to be empty.
            instance.customError = PlayerTestCaseInfoResponse.CustomError.TEST_SCENARIO_UNKNOWN;
            // For example, a prefix of 20 that finishes at Position 2 gives a limit of 22, an
            // absolute stream position.
            long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            limit += stream.Position;

            while (true)
            {
                // Reading must end exactly on limit. Overrunning it throws rather than reading
                // into the next message.
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

                // The stream ending before limit throws, because the prefix promised more bytes.
                int prefix = stream.ReadByte();
                if (prefix == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (prefix)
                {
                    case 10:
                        // After the nested header is read, the limit check on the next pass
                        // catches a header that ran past this message's end.
                        if (instance.Header == null)
		                    instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
	                        Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.customError = (PlayerTestCaseInfoResponse.CustomError) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.TestScenarioName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 34:
                        instance.TestCaseInfoJson = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
        public static PlayerTestCaseInfoResponse DeserializeLength(global::System.IO.Stream stream, int length, PlayerTestCaseInfoResponse instance)
        {
            // Reset first, as in the other loops. With length 0 the loop exits immediately, and
            // this reset is the only change made.
            instance.customError = PlayerTestCaseInfoResponse.CustomError.TEST_SCENARIO_UNKNOWN;
            // No prefix is read. For example, Position 5 with length 12 stops at 17, and a
            // negative length throws on the first check.
            long limit = stream.Position + length;

            while (true)
            {
                if (stream.Position >= limit)
                    if (stream.Position == limit)
                        break;
                    else
                        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

                // Ending early throws EndOfStreamException, the same as in the prefixed reader.
                int prefix = stream.ReadByte();
                if (prefix == -1)
                    throw new global::System.IO.EndOfStreamException();
                
                switch (prefix)
                {
                    case 10:
                        if (instance.Header == null)
		                    instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                        else
	                        Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                        continue;
                    case 16:
                        instance.customError = (PlayerTestCaseInfoResponse.CustomError) global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
                        continue;
                    case 26:
                        instance.TestScenarioName = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
                        continue;
                    case 34:
                        instance.TestCaseInfoJson = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
        /// Writes fields in number order. For example, a header encoding to 3 bytes, customError 2
        /// and both strings null give 0A 03, then the three header bytes, then 10 02.
        /// </summary>
        public static void Serialize(global::System.IO.Stream stream, PlayerTestCaseInfoResponse instance)
        {
            // Borrowed from the shared Stack so the header can be encoded and measured before it
            // is written.
            global::System.IO.MemoryStream msTemp = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

            // Required field
            if (instance.Header == null)
                throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");

            // The tag goes first, and the header length must follow it before the header body.
            stream.WriteByte(10);
            // Clears leftovers in the shared scratch stream so the length covers only this header.
            msTemp.SetLength(0);
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msTemp, instance.Header);
            // The header has to be fully encoded before its size is known, which is why it goes
            // through the scratch stream.
            var HeaderLength = (uint)msTemp.Length;
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, HeaderLength);
            // WriteTo copies all of the scratch stream's contents, regardless of its Position.
            msTemp.WriteTo(stream);

            stream.WriteByte(16);
            // The code is written even at its default of 0, so it always costs two bytes.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);

            // A null name writes nothing, so a reader keeps its previous TestScenarioName.
            if(instance.TestScenarioName == null)
            {
            }
            else
            {
                stream.WriteByte(26);
                // Converting to UTF-8 first means any length written with the text counts bytes,
                // not characters.
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.TestScenarioName));
            }

            if(instance.TestCaseInfoJson == null)
            {
            }
            else
            {
                stream.WriteByte(34);
                // The whole JSON text is converted to a byte array before it is written, so a
                // large document needs that much extra memory for the moment.
                global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.TestCaseInfoJson));
            }

            // Returns the scratch stream so later Serialize calls can reuse it.
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msTemp);
        }
        /// <summary>
        /// A fresh MemoryStream per call, and ToArray returns exactly the bytes written.
        /// </summary>
        public static byte[] SerializeToBytes(PlayerTestCaseInfoResponse instance)
        {
            using (var ms = new global::System.IO.MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }
        /// <summary>
        /// Serializes to an array first so its byte count can be written as a varint before the
        /// data, matching DeserializeLengthDelimited.
        /// </summary>
        public static void SerializeLengthDelimited(global::System.IO.Stream stream, PlayerTestCaseInfoResponse instance)
        {
            var data = SerializeToBytes(instance);
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
    #endregion
    }
}
