/*
 * Converts a quest-reward claim request, made of an optional request header and an integer slot,
 * to and from protobuf wire bytes. The convenience overloads create or wrap an instance and defer
 * to three stream readers, which stop at end of stream, at a varint length prefix, or at a
 * caller-given length. No reader resets Slot, so a reused instance keeps its old slot when field 2
 * is absent, and an existing Header is merged into. Serialize writes the header only when it is
 * present, but always writes the slot.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Questprogress
{
	public class ClaimQuestRewardRequest : IProtoBuf
	{
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

		/// <summary>
		/// Carried as field 2, a varint.
		/// </summary>
		public int Slot { get; set; }

		public IProtoBuf ToObject(byte[] buffer)
		{
			// Decodes into this instance, so a previous Slot and Header survive unless the buffer
			// overwrites them.
			return ClaimQuestRewardRequest.Deserialize(buffer, this);
		}

		public static ClaimQuestRewardRequest Deserialize(Stream stream)
		{
			ClaimQuestRewardRequest claimQuestRewardRequest = new ClaimQuestRewardRequest();
			ClaimQuestRewardRequest.Deserialize(stream, claimQuestRewardRequest);
			return claimQuestRewardRequest;
		}

		public static ClaimQuestRewardRequest DeserializeLengthDelimited(Stream stream)
		{
			ClaimQuestRewardRequest claimQuestRewardRequest = new ClaimQuestRewardRequest();
			ClaimQuestRewardRequest.DeserializeLengthDelimited(stream, claimQuestRewardRequest);
			return claimQuestRewardRequest;
		}

		public static ClaimQuestRewardRequest DeserializeLength(Stream stream, int length)
		{
			ClaimQuestRewardRequest claimQuestRewardRequest = new ClaimQuestRewardRequest();
			ClaimQuestRewardRequest.DeserializeLength(stream, length, claimQuestRewardRequest);
			return claimQuestRewardRequest;
		}
	
		public static ClaimQuestRewardRequest Deserialize(byte[] buffer)
		{
			ClaimQuestRewardRequest instance = new ClaimQuestRewardRequest();
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				ClaimQuestRewardRequest.Deserialize(stream, instance);
			}
			return instance;
		}
		
		public static ClaimQuestRewardRequest Deserialize(byte[] buffer, ClaimQuestRewardRequest instance)
		{
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				ClaimQuestRewardRequest.Deserialize(stream, instance);
			}
			return instance;
		}

		/// <summary>
		/// Reads until end of stream; tag 10 is field 1 (the length-delimited header), 16 is field
		/// 2 (the varint slot), and every other key is decoded and skipped.
		/// </summary>
		public static ClaimQuestRewardRequest Deserialize(Stream stream, ClaimQuestRewardRequest instance)
		{
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
				{
					break;
				}
				if (num != 10)
				{
					if (num == 16)
					{
						// The 64-bit varint is truncated to int, so a negative slot, sent as a
						// sign-extended ten-byte varint, comes back as the same negative number;
						// -1 round-trips as -1.
						instance.Slot = (int)ProtocolParser.ReadUInt64(stream);
					}
					else
					{
						// Unknown fields are skipped by wire type so newer senders stay readable;
						// field number 0 marks a corrupt stream.
						Key key = ProtocolParser.ReadKey((byte)num, stream);
						uint field = key.Field;
						if (field == 0U)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
					}
				}
				else if (instance.Header == null)
				{
					instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
				}
				else
				{
					Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
				}
			}
			return instance;
		}
 
		public static ClaimQuestRewardRequest DeserializeLengthDelimited(Stream stream, ClaimQuestRewardRequest instance)
		{
			// The end position is the prefix value plus the position after the prefix, so a prefix
			// of 3 read at position 10 leaves position 11 and an end of 14.
			long num = (long)((ulong)ProtocolParser.ReadUInt32(stream));
			num += stream.Position;
			while (stream.Position < num)
			{
				int num2 = stream.ReadByte();
				if (num2 == -1)
				{
					// Data ending before the computed end is treated as truncation.
					throw new EndOfStreamException();
				}
				if (num2 == 10)
				{
					if (instance.Header == null)
					{
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
				}
				else if (num2 != 16)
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
			// The last field overran the declared length.
			if (stream.Position != num)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}
		
		public static ClaimQuestRewardRequest DeserializeLength(Stream stream, int length, ClaimQuestRewardRequest instance)
		{
			// The caller supplies the body length, and no prefix is read.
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
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
				}
				else if (num2 != 16)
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
			if (stream.Position != num)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		public byte[] ToBytes()
		{
			return ClaimQuestRewardRequest.SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, ClaimQuestRewardRequest instance)
		{
			MemoryStream stack = ProtocolParser.Stack.Pop();
			// Header is optional here: when it is null, field 1 is simply left out rather than
			// raising an error.
			if (instance.Header != null)
			{
				stream.WriteByte(10);
				// Clears leftover bytes in the pooled stream before the header is measured.
				stack.SetLength(0L);
				Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(stack, instance.Header);
				uint value = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, value);
				stack.WriteTo(stream);
			}
			stream.WriteByte(16);
			// Slot is written even when it is 0; casting through long sign-extends, so Slot = -1
			// becomes 0xFFFFFFFFFFFFFFFF and takes ten varint bytes.
			ProtocolParser.WriteUInt64(stream, (ulong)((long)instance.Slot));
			ProtocolParser.Stack.Push(stack);
		}
		
		public static byte[] SerializeToBytes(ClaimQuestRewardRequest instance)
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				ClaimQuestRewardRequest.Serialize(memoryStream, instance);
				result = memoryStream.ToArray();
			}
			return result;
		}

		public static void SerializeLengthDelimited(Stream stream, ClaimQuestRewardRequest instance)
		{
			// The body is built first so its length can be written as the varint prefix ahead of
			// it.
			byte[] array = ClaimQuestRewardRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)array.Length);
			stream.Write(array, 0, array.Length);
		}
	}
}
