/*
 * Holds the reply to a platform link request and converts it to and from the protocol buffer wire
 * format using the SilentOrbit ProtocolBuffers parser. The public reading overloads all lead into
 * three loops that differ only in how they stop. Deserialize(Stream, instance) reads to end of
 * stream, DeserializeLengthDelimited reads a varint length first, and DeserializeLength takes the
 * length from the caller. Each loop dispatches on the key byte, fills properties, hands nested
 * Header, RemoteGameState and PlayerData bytes to those types' length-delimited readers, and skips
 * unknown fields. Writing goes through Serialize, which borrows a scratch MemoryStream from
 * ProtocolParser.Stack to measure nested messages and pushes it back at the end; SerializeToBytes
 * and SerializeLengthDelimited wrap it.
 */
using System.IO;
using System.Collections.Generic;
using System.Collections;

namespace Com.Elroria.Echaplatformserver.Protobuf.Linkplatform
{
	#region LinkPlatformResponse
	public class LinkPlatformResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		/// <summary>
		/// Values are read and written as raw varints and cast without a range check, so a number
		/// outside the listed members is still stored in customError as an unnamed enum value.
		/// </summary>
		public enum CustomError
		{
			BAD_PLATFORM_USER_ID = 0,
			UNUSED_SLOT = 1,
			PLATFORM_NOT_SUPPORTED = 2,
			INVALID_APP_ID = 3,
			BUFFER_SLOT_1 = 4,
			BUFFER_SLOT_2 = 5,
			BUFFER_SLOT_3 = 6,
			BUFFER_SLOT_4 = 7,
			BUFFER_SLOT_5 = 8,
			BUFFER_SLOT_6 = 9
		}
		
		public LinkPlatformResponse()
		{
		}
		
		private Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader _Header;
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
		{
			get { return _Header; }
			set { _Header = value; }
		}
		
		/// <summary>
		/// The zero member is the starting value, and every deserialize loop resets to it before
		/// reading, so a message without field 2 yields BAD_PLATFORM_USER_ID even on a reused
		/// instance.
		/// </summary>
		private LinkPlatformResponse.CustomError _customError = LinkPlatformResponse.CustomError.BAD_PLATFORM_USER_ID;
		public LinkPlatformResponse.CustomError customError
		{
			get { return _customError; }
			set { _customError = value; }
		}
		
		private Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState _RemoteGameState;
        public Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState RemoteGameState
		{
			get { return _RemoteGameState; }
			set { _RemoteGameState = value; }
		}

        private Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData _PlayerData;
		public Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData PlayerData
		{
			get { return _PlayerData; }
			set { _PlayerData = value; }
		}
		
		/// <summary>
		/// Starts null; each deserialize loop creates an empty list if needed and then appends, so
		/// reusing an instance keeps its earlier entries. Serialize writes nothing for a null or
		/// empty list.
		/// </summary>
		private List<Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment> _ConnectedEnvironments;
		public List<Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment> ConnectedEnvironments
		{
			get { return _ConnectedEnvironments; }
			set { _ConnectedEnvironments = value; }
		}
		
		private bool _IsFirstConnectToFacebook;
		public bool IsFirstConnectToFacebook
		{
			get { return _IsFirstConnectToFacebook; }
			set { _IsFirstConnectToFacebook = value; }
		}
		
		private int _SecondsToFirstSessionAverageLength;
		public int SecondsToFirstSessionAverageLength
		{
			get { return _SecondsToFirstSessionAverageLength; }
			set { _SecondsToFirstSessionAverageLength = value; }
		}
		
		private int _RegistrationTimeStamp;
		public int RegistrationTimeStamp
		{
			get { return _RegistrationTimeStamp; }
			set { _RegistrationTimeStamp = value; }
		}
		
		private bool _IsFirstSession;
		public bool IsFirstSession
		{
			get { return _IsFirstSession; }
			set { _IsFirstSession = value; }
		}

		private int _SecondsSinceRegistration;
		public int SecondsSinceRegistration
		{
			get { return _SecondsSinceRegistration; }
			set { _SecondsSinceRegistration = value; }
		}
		
		/// <summary>
		/// Parses the buffer into this same instance and returns it, so IProtoBuf callers can fill
		/// an existing object without knowing its concrete type.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		public static LinkPlatformResponse Deserialize(Stream stream)
		{
			var instance = new LinkPlatformResponse();
			Deserialize(stream, instance);
			return instance;
		}

		public static LinkPlatformResponse DeserializeLengthDelimited(Stream stream)
		{
			LinkPlatformResponse instance = new LinkPlatformResponse();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static LinkPlatformResponse DeserializeLength(Stream stream, int length)
		{
			LinkPlatformResponse instance = new LinkPlatformResponse();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// Wraps the array in a MemoryStream and uses the read-to-end loop, so the whole array must
		/// be one message with no length prefix.
		/// </summary>
		public static LinkPlatformResponse Deserialize(byte[] buffer)
		{
			var instance = new LinkPlatformResponse();
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static LinkPlatformResponse Deserialize(byte[] buffer, LinkPlatformResponse instance)
		{
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads key/value pairs until ReadByte reports end of stream (-1). Reaching the end
		/// between fields is the normal exit, so this overload suits a stream that holds exactly
		/// one unprefixed message.
		/// </summary>
		public static LinkPlatformResponse Deserialize(Stream stream, LinkPlatformResponse instance)
		{
			// Only customError and the list are prepared here; every other property keeps whatever
			// the instance already held when its field is absent.
			instance.customError = LinkPlatformResponse.CustomError.BAD_PLATFORM_USER_ID;
			if(instance.ConnectedEnvironments == null)
				instance.ConnectedEnvironments = new List<Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment>();
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				// Each single-byte key is (field number << 3) | wire type; for example 10 is field
				// 1 with wire type 2 (length-delimited) and 16 is field 2 with wire type 0
				// (varint).
				switch(keyByte)
				{
					case 10:
						// A repeated occurrence of field 1 merges into the existing header instead
						// of replacing it, following protocol buffer merge rules for embedded
						// messages.
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.customError = (LinkPlatformResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
						if(instance.RemoteGameState == null)
                            instance.RemoteGameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
						else
                            Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.RemoteGameState);
						continue;
					case 34:
						if(instance.PlayerData == null)
							instance.PlayerData = Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
						continue;
					case 40:
						// Key 40 is field 5 as a varint, and each occurrence appends one value. A
						// packed list would arrive under key 42, fall to the default branch and be
						// skipped.
						instance.ConnectedEnvironments.Add((Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
					continue;
					case 48:
						instance.IsFirstConnectToFacebook = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
					continue;
					case 56:
						// The int cast keeps only the low 32 bits of the varint, which also
						// restores negative values that Serialize wrote through its sign-extending
						// ulong cast.
						instance.SecondsToFirstSessionAverageLength = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 64:
						instance.RegistrationTimeStamp = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 72:
						instance.IsFirstSession = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
					continue;
					case 80:
						instance.SecondsSinceRegistration = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;

					default:
						// Keys not matched above, including multi-byte keys for field numbers of
						// 16 or more, are decoded in full by ReadKey, starting from the byte
						// already read.
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						// Unknown fields are discarded according to their wire type, so a sender
						// can add fields without breaking this reader.
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
			
			
			return instance;
		}
		
		/// <summary>
		/// Same loop as Deserialize(Stream, instance), but bounded. It first reads a varint byte
		/// count and stops when Position reaches it, so the stream must support Position. For
		/// example, a count of 12 read when Position is 3 after the prefix gives a limit of 15.
		/// </summary>
		public static LinkPlatformResponse DeserializeLengthDelimited(Stream stream, LinkPlatformResponse instance)
		{
			instance.customError = LinkPlatformResponse.CustomError.BAD_PLATFORM_USER_ID;
			if(instance.ConnectedEnvironments == null)
				instance.ConnectedEnvironments = new List<Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment>();
			long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Inside the bound, end of stream means the prefix promised more bytes than exist,
				// so here it is an error rather than a normal exit.
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.customError = (LinkPlatformResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
						if(instance.RemoteGameState == null)
                            instance.RemoteGameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
						else
                            Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.RemoteGameState);
						continue;
					case 34:
						if(instance.PlayerData == null)
							instance.PlayerData = Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
						continue;
					case 40:
						instance.ConnectedEnvironments.Add((Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
					continue;
					case 48:
						instance.IsFirstConnectToFacebook = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
					continue;
					case 56:
						instance.SecondsToFirstSessionAverageLength = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 64:
						instance.RegistrationTimeStamp = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 72:
						instance.IsFirstSession = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
					continue;
					case 80:
						instance.SecondsSinceRegistration = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;

					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
			// A field whose value runs across the bound leaves Position past limit, and this is
			// rejected rather than accepted.
			if(stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		/// <summary>
		/// Works like DeserializeLengthDelimited, but the caller supplies the byte count; for
		/// example, length 20 at Position 100 stops at 120.
		/// </summary>
		public static LinkPlatformResponse DeserializeLength(Stream stream, int length, LinkPlatformResponse instance)
		{
			instance.customError = LinkPlatformResponse.CustomError.BAD_PLATFORM_USER_ID;
			if(instance.ConnectedEnvironments == null)
				instance.ConnectedEnvironments = new List<Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment>();
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.customError = (LinkPlatformResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
						if(instance.RemoteGameState == null)
                            instance.RemoteGameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
						else
                            Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.RemoteGameState);
						continue;
					case 34:
						if(instance.PlayerData == null)
							instance.PlayerData = Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
						continue;
					case 40:
						instance.ConnectedEnvironments.Add((Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream));
					continue;
					case 48:
						instance.IsFirstConnectToFacebook = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
					continue;
					case 56:
						instance.SecondsToFirstSessionAverageLength = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 64:
						instance.RegistrationTimeStamp = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 72:
						instance.IsFirstSession = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
					continue;
					case 80:
						instance.SecondsSinceRegistration = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;

					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
			if(stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		/// <summary>
		/// Writes fields in field-number order. Header and all scalar fields are always written,
		/// even when zero or false, while RemoteGameState and PlayerData are written only when
		/// non-null.
		/// </summary>
		public static void Serialize(Stream stream, LinkPlatformResponse instance)
		{
			// msField is a pooled scratch stream. Nested messages are serialized into it first,
			// because their byte length has to come before them on the wire.
			var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			if(instance.Header == null)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException(@"Header is required by the proto specification.");
			stream.WriteByte(0x0a);
			// Clearing the scratch stream before each nested message keeps the previous message's
			// bytes out of both the length and the copy.
			msField.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
			// For example, a 7-byte header produces 0x0a, then the varint 7, then the 7 bytes
			// copied out by WriteTo.
			uint Headerpos = (uint)msField.Length;
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, Headerpos);
			msField.WriteTo(stream);
			stream.WriteByte(0x10);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
			if(instance.RemoteGameState != null)
			{
				stream.WriteByte(0x1a);
				msField.SetLength(0);
                Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.Serialize(msField, instance.RemoteGameState);
				uint RemoteGameStatepos = (uint)msField.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, RemoteGameStatepos);
				msField.WriteTo(stream);
			}
			if(instance.PlayerData != null)
			{
				stream.WriteByte(0x22);
				msField.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.Serialize(msField, instance.PlayerData);
				uint PlayerDatapos = (uint)msField.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, PlayerDatapos);
				msField.WriteTo(stream);
			}
			if(instance.ConnectedEnvironments != null)
			foreach(var i in instance.ConnectedEnvironments)
			{
				// Each element gets its own 0x28 key (field 5, varint), which is the unpacked form
				// the readers expect.
				stream.WriteByte(0x28);
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)i);
			}
			
			stream.WriteByte(0x30);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsFirstConnectToFacebook);
			
			stream.WriteByte(0x38);
			
			// A negative int is sign-extended by the ulong cast, so -1 becomes a 10-byte varint;
			// the readers' int cast turns it back into -1.
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.SecondsToFirstSessionAverageLength);
			
			stream.WriteByte(0x40);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.RegistrationTimeStamp);
			
			stream.WriteByte(0x48);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.IsFirstSession);

            stream.WriteByte(0x50);

            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.SecondsSinceRegistration);			
			// Returns the scratch stream to the shared pool so later Serialize calls, including
			// those of nested types, can reuse it.
			SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}
		
		
		/// <summary>
		/// Serializes into a fresh MemoryStream and copies its contents out; the stream is disposed
		/// on return.
		/// </summary>
		public static byte[] SerializeToBytes(LinkPlatformResponse instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Prefixes the message with its byte count as a varint, the form
		/// DeserializeLengthDelimited reads back. The whole message is built in memory first to
		/// learn that count.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, LinkPlatformResponse instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	#endregion
	
}
