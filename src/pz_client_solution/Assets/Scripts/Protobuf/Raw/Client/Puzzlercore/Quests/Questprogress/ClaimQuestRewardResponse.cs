/*
 * Converts a quest-reward claim response, made of a response header, an error code and a slot, to
 * and from protobuf wire bytes. The convenience overloads allocate or wrap, then call one of three
 * stream readers, which stop at end of stream, at a varint length prefix, or at a caller-given
 * length. Each reader resets customError to INVALID_SLOT, the enum's zero member, but leaves Slot
 * and Header as they were, and repeated header fields merge into one object. Serialize writes the
 * header only when it is set, and always writes the error code and the slot.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Questprogress
{
	public class ClaimQuestRewardResponse : IProtoBuf
	{
		/// <summary>
		/// INVALID_SLOT is member 0, the value every reader starts from, so a message without field
		/// 2 reads back as INVALID_SLOT.
		/// </summary>
		public enum CustomError
		{
			INVALID_SLOT
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

		/// <summary>
		/// Carried as field 2, a varint.
		/// </summary>
		public ClaimQuestRewardResponse.CustomError customError { get; set; }

		/// <summary>
		/// Carried as field 3, a varint truncated to int on read.
		/// </summary>
		public int Slot { get; set; }

		public IProtoBuf ToObject(byte[] buffer)
		{
			// Decodes into this instance, so its Header is merged into and its Slot is kept unless
			// field 3 appears.
			return ClaimQuestRewardResponse.Deserialize(buffer, this);
		}
 
		public static ClaimQuestRewardResponse Deserialize(Stream stream)
		{
			ClaimQuestRewardResponse claimQuestRewardResponse = new ClaimQuestRewardResponse();
			ClaimQuestRewardResponse.Deserialize(stream, claimQuestRewardResponse);
			return claimQuestRewardResponse;
		}

		public static ClaimQuestRewardResponse DeserializeLengthDelimited(Stream stream)
		{
			ClaimQuestRewardResponse claimQuestRewardResponse = new ClaimQuestRewardResponse();
			ClaimQuestRewardResponse.DeserializeLengthDelimited(stream, claimQuestRewardResponse);
			return claimQuestRewardResponse;
		}

		public static ClaimQuestRewardResponse DeserializeLength(Stream stream, int length)
		{
			ClaimQuestRewardResponse claimQuestRewardResponse = new ClaimQuestRewardResponse();
			ClaimQuestRewardResponse.DeserializeLength(stream, length, claimQuestRewardResponse);
			return claimQuestRewardResponse;
		}
		
		public static ClaimQuestRewardResponse Deserialize(byte[] buffer)
		{
			ClaimQuestRewardResponse instance = new ClaimQuestRewardResponse();
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				ClaimQuestRewardResponse.Deserialize(stream, instance);
			}
			return instance;
		}
 
		public static ClaimQuestRewardResponse Deserialize(byte[] buffer, ClaimQuestRewardResponse instance)
		{
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				ClaimQuestRewardResponse.Deserialize(stream, instance);
			}
			return instance;
		}

		/// <summary>
		/// Reads until end of stream; tag 10 is field 1 (the length-delimited header), 16 is field
		/// 2 (the error code), and 24 is field 3 (the slot).
		/// </summary>
		public static ClaimQuestRewardResponse Deserialize(Stream stream, ClaimQuestRewardResponse instance)
		{
			// Only the error code is reset, so a reused instance keeps its old Slot when field 3
			// is missing.
			instance.customError = ClaimQuestRewardResponse.CustomError.INVALID_SLOT;
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
				{
					break;
				}
				if (num != 10)
				{
					if (num != 16)
					{
						if (num == 24)
						{
							instance.Slot = (int)ProtocolParser.ReadUInt64(stream);
						}
						else
						{
							// Other keys may be multi-byte, so they are fully decoded and then
							// skipped by wire type; field 0 is rejected as corruption.
							Key key = ProtocolParser.ReadKey((byte)num, stream);
							uint field = key.Field;
							if (field == 0U)
							{
								throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
							}
							ProtocolParser.SkipKey(stream, key);
						}
					}
					else
					{
						// The cast keeps any number, including ones with no CustomError member.
						instance.customError = (ClaimQuestRewardResponse.CustomError)ProtocolParser.ReadUInt64(stream);
					}
				}
				else if (instance.Header == null)
				{
					instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
				}
				else
				{
					Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
				}
			}
			return instance;
		}
	
		public static ClaimQuestRewardResponse DeserializeLengthDelimited(Stream stream, ClaimQuestRewardResponse instance)
		{
			instance.customError = ClaimQuestRewardResponse.CustomError.INVALID_SLOT;
			// The absolute end is the body size plus the position after the prefix; a prefix of 4
			// read at position 2 leaves position 3 and an end of 7.
			long num = (long)((ulong)ProtocolParser.ReadUInt32(stream));
			num += stream.Position;
			while (stream.Position < num)
			{
				int num2 = stream.ReadByte();
				if (num2 == -1)
				{
					// The stream ended inside the declared body.
					throw new EndOfStreamException();
				}
				if (num2 == 10)
				{
					if (instance.Header == null)
					{
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
				}
				else if (num2 != 16)
				{
					if (num2 != 24)
					{
						Key key = ProtocolParser.ReadKey((byte)num2, stream);
						uint field = key.Field;
						if (field == 0U)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
					}
					else
					{
						instance.Slot = (int)ProtocolParser.ReadUInt64(stream);
					}
				}
				else
				{
					instance.customError = (ClaimQuestRewardResponse.CustomError)ProtocolParser.ReadUInt64(stream);
				}
			}
			// The last value read crossed the declared end.
			if (stream.Position != num)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}
		
		public static ClaimQuestRewardResponse DeserializeLength(Stream stream, int length, ClaimQuestRewardResponse instance)
		{
			instance.customError = ClaimQuestRewardResponse.CustomError.INVALID_SLOT;
			// Same bounded loop as the length-delimited reader, but the length comes from the
			// caller and no prefix is consumed.
			long num = stream.Position + (long)length;
			while (stream.Position < num)
			{
				int num2 = stream.ReadByte();
				if (num2 == -1)
				{
					throw new EndOfStreamException();
				}
				if (num2 == 10)
				{
					if (instance.Header == null)
					{
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
				}
				else if (num2 != 16)
				{
					if (num2 != 24)
					{
						Key key = ProtocolParser.ReadKey((byte)num2, stream);
						uint field = key.Field;
						if (field == 0U)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
					}
					else
					{
						instance.Slot = (int)ProtocolParser.ReadUInt64(stream);
					}
				}
				else
				{
					instance.customError = (ClaimQuestRewardResponse.CustomError)ProtocolParser.ReadUInt64(stream);
				}
			}
			if (stream.Position != num)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		public byte[] ToBytes()
		{
			return ClaimQuestRewardResponse.SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, ClaimQuestRewardResponse instance)
		{
			MemoryStream stack = ProtocolParser.Stack.Pop();
			// A null header is omitted instead of raising an error.
			if (instance.Header != null)
			{
				stream.WriteByte(10);
				// The pooled stream may still hold bytes from earlier use, so it is emptied before
				// the header is measured.
				stack.SetLength(0L);
				Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(stack, instance.Header);
				uint value = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, value);
				stack.WriteTo(stream);
			}
			stream.WriteByte(16);
			// Always written, so a response whose error was never set still sends 0, the number of
			// INVALID_SLOT.
			ProtocolParser.WriteUInt64(stream, (ulong)((long)instance.customError));
			stream.WriteByte(24);
			// The slot is always written; a negative slot is sign-extended into ten varint bytes.
			ProtocolParser.WriteUInt64(stream, (ulong)((long)instance.Slot));
			ProtocolParser.Stack.Push(stack);
		}
		
		public static byte[] SerializeToBytes(ClaimQuestRewardResponse instance)
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				ClaimQuestRewardResponse.Serialize(memoryStream, instance);
				result = memoryStream.ToArray();
			}
			return result;
		}
		
		public static void SerializeLengthDelimited(Stream stream, ClaimQuestRewardResponse instance)
		{
			// The message is serialized to an array first so its length can be written as the
			// varint prefix.
			byte[] array = ClaimQuestRewardResponse.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)array.Length);
			stream.Write(array, 0, array.Length);
		}
	}
}
