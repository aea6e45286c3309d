/*
 * Encodes and decodes a response message whose fields are numbered 1 to 6: three nested messages,
 * a repeated integer list, an error code enum and one more nested message. It uses the SilentOrbit
 * ProtocolBuffers parser. Each read loop first makes sure the list exists and resets the error
 * code, then dispatches on the key byte. Nested messages are read through their own
 * DeserializeLengthDelimited, passing in any object already present. Serialize requires Header,
 * writes the other nested messages only when set, and always writes the error code. Each nested
 * message is first serialized into a scratch stream borrowed from ProtocolParser.Stack, so its
 * length can precede its bytes.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Example
{
	public class GrantBonusResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		// message field
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

		// message field
		public Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState RemoteGameState { get; set; }

		// message field
		public Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData PlayerData { get; set; }

		// value type repeated field
		public List<int> WonBundleIds { get; set; }

		/// <summary>
		/// Values travel as the varint of field 5. The read loops cast whatever number arrives to
		/// this type without checking it against the listed members, so unlisted numbers survive as
		/// plain enum values.
		/// </summary>
		public enum CustomError
		{
			NO_VALID_BONUS = 0,
			CONDITIONS_NOT_SATISFIED = 1,
			BUFFER_SLOT_1 = 2,
			BUFFER_SLOT_2 = 3,
			BUFFER_SLOT_3 = 4,
			BUFFER_SLOT_4 = 5,
			BUFFER_SLOT_5 = 6,
			BUFFER_SLOT_6 = 7,
			BUFFER_SLOT_7 = 8,
			BUFFER_SLOT_8 = 9,
		}

		/// <summary>
		/// Reset to NO_VALID_BONUS, the zero member, at the start of every read. An input lacking
		/// field 5 therefore reports that value even when the instance held another code before.
		/// </summary>
		public CustomError customError { get; set; }

		// message field
		public Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail CurrencyFlow { get; set; }

		/// <summary>
		/// Merges the buffer into this instance: nested objects already present are handed to their
		/// readers rather than replaced, and won bundle ids are appended to the existing list.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return GrantBonusResponse.Deserialize(buffer, this);
		}

		public GrantBonusResponse()
		{
		}

		/// <summary>
		/// Required by proto specification.
		/// </summary>
		public static GrantBonusResponse Deserialize(Stream stream)
		{
			GrantBonusResponse instance = new GrantBonusResponse();
			GrantBonusResponse.Deserialize(stream, instance);

			return instance;
		}

		public static GrantBonusResponse DeserializeLengthDelimited(Stream stream)
		{
			GrantBonusResponse instance = new GrantBonusResponse();
			GrantBonusResponse.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static GrantBonusResponse DeserializeLength(Stream stream, int length)
		{
			GrantBonusResponse instance = new GrantBonusResponse();
			GrantBonusResponse.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static GrantBonusResponse Deserialize(byte[] buffer)
		{
			GrantBonusResponse instance = new GrantBonusResponse();
			using (var ms = new MemoryStream(buffer))
				GrantBonusResponse.Deserialize(ms, instance);
			return instance;
		}

		public static GrantBonusResponse Deserialize(byte[] buffer, GrantBonusResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				GrantBonusResponse.Deserialize(ms, instance);
			return instance;
		}

		public static GrantBonusResponse Deserialize(Stream stream, GrantBonusResponse instance)
		{
			// Only creates the list when it is missing. An existing list keeps its elements, so
			// reading twice into one instance accumulates ids from both inputs.
			if(instance.WonBundleIds == null)
				instance.WonBundleIds = new List<int>();
			// Unlike the list and nested messages, the error code is not carried over from a
			// previous read.
			instance.customError = CustomError.NO_VALID_BONUS;

			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch(keyByte)
				{
					// Key 10 is field 1 with wire type 2, a length-prefixed nested message; 18, 26
					// and 50 are fields 2, 3 and 6 in the same form.
					case 10:
						// A null property gets a fresh object from the nested reader. A set
						// property is passed to the nested reader as the target instance instead
						// of being replaced.
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						if(instance.RemoteGameState == null)
							instance.RemoteGameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.RemoteGameState);
						continue;
					case 26:
						if(instance.PlayerData == null)
							instance.PlayerData = Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
						continue;
					case 32:
						// Ids are read one per key, in unpacked form, and appended in the order
						// they appear in the input.
						instance.WonBundleIds.Add((int)ProtocolParser.ReadUInt64(stream));
						continue;
					case 40:
						// The varint is narrowed to int before the enum cast, so a code written
						// from a negative value as a ten-byte varint comes back as the same
						// negative number.
						instance.customError = (CustomError)(int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						if(instance.CurrencyFlow == null)
							instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
						continue;
				}
				
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public static GrantBonusResponse DeserializeLengthDelimited(Stream stream, GrantBonusResponse instance)
		{
			if(instance.WonBundleIds == null)
				instance.WonBundleIds = new List<int>();
			// The reset happens before the length prefix is read, so it applies even when the
			// prefix is 0 and no field is read.
			instance.customError = CustomError.NO_VALID_BONUS;

			// The prefix counts only the bytes that follow it, hence adding the position reached
			// after reading it. Nested readers called inside the loop must stop exactly at their
			// own ends, or the Position check below no longer lands on this limit.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if(stream.Position >= limit)
				{
					if(stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch(keyByte)
				{
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						if(instance.RemoteGameState == null)
							instance.RemoteGameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.RemoteGameState);
						continue;
					case 26:
						if(instance.PlayerData == null)
							instance.PlayerData = Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
						continue;
					case 32:
						instance.WonBundleIds.Add((int)ProtocolParser.ReadUInt64(stream));
						continue;
					case 40:
						instance.customError = (CustomError)(int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						if(instance.CurrencyFlow == null)
							instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
						continue;
				}
				
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public static GrantBonusResponse DeserializeLength(Stream stream, int length, GrantBonusResponse instance)
		{
			if(instance.WonBundleIds == null)
				instance.WonBundleIds = new List<int>();
			instance.customError = CustomError.NO_VALID_BONUS;

			// Same loop as the delimited reader, but the byte count comes from the caller and no
			// prefix is read.
			long limit = stream.Position + length;
			while (true)
			{
				if(stream.Position >= limit)
				{
					if(stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new EndOfStreamException();
				
				switch(keyByte)
				{
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						if(instance.RemoteGameState == null)
							instance.RemoteGameState = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.RemoteGameState);
						continue;
					case 26:
						if(instance.PlayerData == null)
							instance.PlayerData = Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
						continue;
					case 32:
						instance.WonBundleIds.Add((int)ProtocolParser.ReadUInt64(stream));
						continue;
					case 40:
						instance.customError = (CustomError)(int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 50:
						if(instance.CurrencyFlow == null)
							instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
						continue;
				}
				
				SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
				uint field = key.Field;
				if(field == 0) throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				ProtocolParser.SkipKey(stream, key);
			}

			return instance;
		}

		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		/// <summary>
		/// Required by proto specification.
		/// </summary>
		public static void Serialize(Stream stream, GrantBonusResponse instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			// Header is field 1 and the only required field; a null Header throws before any byte
			// is written to the stream.
			if(instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			// The scratch stream is reused for every nested field, so it is truncated first;
			// otherwise the length written next would include the previous field's bytes.
			msField.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
			// The nested message's size is known only after it is written to the scratch stream,
			// which is why it is buffered before being copied out. For example, a 5-byte Header is
			// written as 0A 05 followed by those 5 bytes.
			uint HeaderSize = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, HeaderSize);
			msField.WriteTo(stream);
			
			// Optional nested fields are left out entirely when null, and a reader then leaves the
			// matching property as it was.
			if(instance.RemoteGameState != null)
			{
				stream.WriteByte(18);
				msField.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.Serialize(msField, instance.RemoteGameState);
				uint RemoteGameStateSize = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, RemoteGameStateSize);
				msField.WriteTo(stream);
			}
			if(instance.PlayerData != null)
			{
				stream.WriteByte(26);
				msField.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.Serialize(msField, instance.PlayerData);
				uint PlayerDataSize = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, PlayerDataSize);
				msField.WriteTo(stream);
			}

			if(instance.WonBundleIds != null)
			{
				// An empty list writes nothing, just like a null one, so a fresh instance reads
				// back an empty list in either case.
				foreach(var element in instance.WonBundleIds)
				{
					stream.WriteByte(32);
					ProtocolParser.WriteUInt64(stream, (ulong)element);
				}
			}

			// The error code has no null check and is written even at zero, so every encoded
			// response carries key 40; a zero code costs two bytes.
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);

			if(instance.CurrencyFlow != null)
			{
				stream.WriteByte(50);
				msField.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.Serialize(msField, instance.CurrencyFlow);
				uint CurrencyFlowSize = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, CurrencyFlowSize);
				msField.WriteTo(stream);
			}

			// Returns the scratch stream to the shared stack so the next Serialize call can borrow
			// it again.
			ProtocolParser.Stack.Push(msField);
		}

		public static byte[] SerializeToBytes(GrantBonusResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, GrantBonusResponse instance)
		{
			// Builds the whole message in memory first because its byte count must be written
			// before its bytes; nested fields carry their own length prefixes inside.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}

}
