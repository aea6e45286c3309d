/*
 * Encodes and decodes a reply message as protocol buffers: field 1 is a required ResponseHeader,
 * field 2 a customError varint, and field 3 an optional CurrencyFlowDetail. Three parse loops do
 * the reading and share the same field handling. One stops at end of stream, one at a length read
 * from a varint prefix, and one at a length passed in; the other Deserialize overloads only create
 * an instance or wrap an array and call them. Serialize writes the fields in order, sizing nested
 * messages in a pooled MemoryStream, and the byte-array and length-delimited writers call it.
 */
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buylives
{
	public class BuyLivesResponse : IProtoBuf
	{
		/// <summary>
		/// Wire values follow declaration order, 0 for NOT_ENOUGH_CURRENCY through 9 for
		/// BUFFER_SLOT_9, so inserting or reordering members changes what existing numbers mean.
		/// </summary>
		public enum CustomError
		{
			NOT_ENOUGH_CURRENCY,
			BUFFER_SLOT_1,
			BUFFER_SLOT_2,
			BUFFER_SLOT_3,
			BUFFER_SLOT_4,
			BUFFER_SLOT_5,
			BUFFER_SLOT_6,
			BUFFER_SLOT_7,
			BUFFER_SLOT_8,
			BUFFER_SLOT_9
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
		{
			get;
			set;
		}

		public BuyLivesResponse.CustomError customError
		{
			get;
			set;
		}

		/// <summary>
		/// Field 3; null means absent, and Serialize then leaves it out.
		/// </summary>
		public Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail CurrencyFlow
		{
			get;
			set;
		}

		/// <summary>
		/// Fills this object and returns it: customError is reset, while a present Header or
		/// CurrencyFlow is updated in place.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return BuyLivesResponse.Deserialize(buffer, this);
		}

		public static BuyLivesResponse Deserialize(Stream stream)
		{
			BuyLivesResponse buyLivesResponse = new BuyLivesResponse();
			BuyLivesResponse.Deserialize(stream, buyLivesResponse);
			return buyLivesResponse;
		}

		public static BuyLivesResponse DeserializeLengthDelimited(Stream stream)
		{
			BuyLivesResponse buyLivesResponse = new BuyLivesResponse();
			BuyLivesResponse.DeserializeLengthDelimited(stream, buyLivesResponse);
			return buyLivesResponse;
		}

		public static BuyLivesResponse DeserializeLength(Stream stream, int length)
		{
			BuyLivesResponse buyLivesResponse = new BuyLivesResponse();
			BuyLivesResponse.DeserializeLength(stream, length, buyLivesResponse);
			return buyLivesResponse;
		}

		/// <summary>
		/// Parsing stops at the end of the array.
		/// </summary>
		public static BuyLivesResponse Deserialize(byte[] buffer)
		{
			BuyLivesResponse buyLivesResponse = new BuyLivesResponse();
			using (MemoryStream memoryStream = new MemoryStream(buffer))
			{
				BuyLivesResponse.Deserialize(memoryStream, buyLivesResponse);
			}
			return buyLivesResponse;
		}

		public static BuyLivesResponse Deserialize(byte[] buffer, BuyLivesResponse instance)
		{
			using (MemoryStream memoryStream = new MemoryStream(buffer))
			{
				BuyLivesResponse.Deserialize(memoryStream, instance);
			}
			return instance;
		}

		/// <summary>
		/// Unbounded loop: ReadByte returning -1 is the only normal exit, so the stream must end
		/// with this message.
		/// </summary>
		public static BuyLivesResponse Deserialize(Stream stream, BuyLivesResponse instance)
		{
			// Field 2 may be absent, meaning 0, so the previous value is cleared before the fields
			// are read.
			instance.customError = BuyLivesResponse.CustomError.NOT_ENOUGH_CURRENCY;
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
				{
					break;
				}
				switch (num)
				{
				// Tag 10 = (1 << 3) | 2, field 1 length-prefixed; merges into an existing Header
				// instead of allocating a new one.
				case 10:
					if (instance.Header == null)
					{
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				// Tag 16 is field 2 as a varint; the value is cast straight to the enum, so
				// undeclared numbers survive as raw values.
				case 16:
					instance.customError = (BuyLivesResponse.CustomError)ProtocolParser.ReadUInt64(stream);
					continue;
				// Tag 26 = (3 << 3) | 2, the nested currency message.
				case 26:
					if (instance.CurrencyFlow == null)
					{
						instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
					}
					else
					{
						Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
					}
					continue;
				}
				// Falls back to full key decoding for any other byte; field 0 throws, other fields
				// are skipped by wire type.
				Key key = ProtocolParser.ReadKey((byte)num, stream);
				uint field = key.Field;
				if (field == 0u)
				{
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}

		/// <summary>
		/// The message length comes from a varint prefix and parsing is bounded by it; needs a
		/// stream with Position.
		/// </summary>
		public static BuyLivesResponse DeserializeLengthDelimited(Stream stream, BuyLivesResponse instance)
		{
			instance.customError = BuyLivesResponse.CustomError.NOT_ENOUGH_CURRENCY;
			long num = (long)((ulong)ProtocolParser.ReadUInt32(stream));
			// Adds the position after the prefix: a prefix of 20 read from position 0 gives a
			// limit of 21.
			num += stream.Position;
			while (true)
			{
				if (stream.Position < num)
				{
					int num2 = stream.ReadByte();
					if (num2 == -1)
					{
						// Hitting end of stream before the limit means the data is truncated.
						throw new EndOfStreamException();
					}
					switch (num2)
					{
					case 10:
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						}
						continue;
					case 16:
						instance.customError = (BuyLivesResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						if (instance.CurrencyFlow == null)
						{
							instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
						}
						continue;
					}
					Key key = ProtocolParser.ReadKey((byte)num2, stream);
					uint field = key.Field;
					if (field == 0u)
					{
						throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					}
					ProtocolParser.SkipKey(stream, key);
					continue;
				}
				// An exact match with the limit is the only clean exit; going past it throws.
				if (stream.Position == num)
				{
					break;
				}
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		/// <summary>
		/// The length is passed in rather than read, and the rest matches the prefixed loop.
		/// </summary>
		public static BuyLivesResponse DeserializeLength(Stream stream, int length, BuyLivesResponse instance)
		{
			instance.customError = BuyLivesResponse.CustomError.NOT_ENOUGH_CURRENCY;
			// Example: Position 8 and length 10 give a limit of 18.
			long num = stream.Position + (long)length;
			while (true)
			{
				if (stream.Position < num)
				{
					int num2 = stream.ReadByte();
					if (num2 == -1)
					{
						throw new EndOfStreamException();
					}
					switch (num2)
					{
					case 10:
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						}
						continue;
					case 16:
						instance.customError = (BuyLivesResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						if (instance.CurrencyFlow == null)
						{
							instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
						}
						continue;
					}
					Key key = ProtocolParser.ReadKey((byte)num2, stream);
					uint field = key.Field;
					if (field == 0u)
					{
						throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					}
					ProtocolParser.SkipKey(stream, key);
					continue;
				}
				if (stream.Position == num)
				{
					break;
				}
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		public byte[] ToBytes()
		{
			return BuyLivesResponse.SerializeToBytes(this);
		}

		public static void Serialize(Stream stream, BuyLivesResponse instance)
		{
			// The buffer is taken from the pool before the Header check.
			MemoryStream stack = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
			{
				throw new ProtocolBufferException("Header is required by the proto specification.");
			}
			stream.WriteByte(10);
			// The buffer is emptied before reuse, and the header is written into it to get the
			// size for its length prefix.
			stack.SetLength(0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(stack, instance.Header);
			uint value = (uint)stack.Length;
			ProtocolParser.WriteUInt32(stream, value);
			stack.WriteTo(stream);
			// Field 2 is written on every call, including when it holds 0.
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)((long)((int)instance.customError)));
			// Field 3 is written only when set, using the same buffer after clearing it again.
			if (instance.CurrencyFlow != null)
			{
				stream.WriteByte(26);
				stack.SetLength(0L);
				Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.Serialize(stack, instance.CurrencyFlow);
				uint value2 = (uint)stack.Length;
				ProtocolParser.WriteUInt32(stream, value2);
				stack.WriteTo(stream);
			}
			// Puts the buffer back on ProtocolParser.Stack.
			ProtocolParser.Stack.Push(stack);
		}

		public static byte[] SerializeToBytes(BuyLivesResponse instance)
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				BuyLivesResponse.Serialize(memoryStream, instance);
				result = memoryStream.ToArray();
			}
			return result;
		}

		/// <summary>
		/// Produces the size as a varint and then the bytes, the form DeserializeLengthDelimited
		/// reads.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, BuyLivesResponse instance)
		{
			byte[] array = BuyLivesResponse.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)array.Length);
			stream.Write(array, 0, array.Length);
		}
	}
}
