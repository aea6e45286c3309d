/*
 * Converts a request that carries only a required RequestHeader to and from protocol buffer wire
 * format. Deserialize, DeserializeLengthDelimited and DeserializeLength share one loop shape. They
 * differ in their stop rule: end of stream, a varint length prefix read first, or a length the
 * caller gives. Serialize writes the header as field 1, measuring it in a pooled MemoryStream;
 * ToBytes, SerializeToBytes and SerializeLengthDelimited wrap it.
 */
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buylives
{
	public class BuyLivesRequest : IProtoBuf
	{
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
		{
			get;
			set;
		}

		/// <summary>
		/// Parses into this instance and returns it; an existing Header is merged into rather than
		/// replaced.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return BuyLivesRequest.Deserialize(buffer, this);
		}

		public static BuyLivesRequest Deserialize(Stream stream)
		{
			BuyLivesRequest buyLivesRequest = new BuyLivesRequest();
			BuyLivesRequest.Deserialize(stream, buyLivesRequest);
			return buyLivesRequest;
		}

		public static BuyLivesRequest DeserializeLengthDelimited(Stream stream)
		{
			BuyLivesRequest buyLivesRequest = new BuyLivesRequest();
			BuyLivesRequest.DeserializeLengthDelimited(stream, buyLivesRequest);
			return buyLivesRequest;
		}

		public static BuyLivesRequest DeserializeLength(Stream stream, int length)
		{
			BuyLivesRequest buyLivesRequest = new BuyLivesRequest();
			BuyLivesRequest.DeserializeLength(stream, length, buyLivesRequest);
			return buyLivesRequest;
		}

		/// <summary>
		/// The whole array is treated as one message, and parsing stops at its end.
		/// </summary>
		public static BuyLivesRequest Deserialize(byte[] buffer)
		{
			BuyLivesRequest buyLivesRequest = new BuyLivesRequest();
			using (MemoryStream memoryStream = new MemoryStream(buffer))
			{
				BuyLivesRequest.Deserialize(memoryStream, buyLivesRequest);
			}
			return buyLivesRequest;
		}

		public static BuyLivesRequest Deserialize(byte[] buffer, BuyLivesRequest instance)
		{
			using (MemoryStream memoryStream = new MemoryStream(buffer))
			{
				BuyLivesRequest.Deserialize(memoryStream, instance);
			}
			return instance;
		}

		/// <summary>
		/// Loops until ReadByte gives -1, so trailing bytes from anything else would be parsed as
		/// fields of this message. Nothing is reset first.
		/// </summary>
		public static BuyLivesRequest Deserialize(Stream stream, BuyLivesRequest instance)
		{
			while (true)
			{
				int num = stream.ReadByte();
				if (num == -1)
				{
					break;
				}
				// Tag 10 is field 1 with wire type 2, (1 << 3) | 2; the nested header reads its
				// own length prefix.
				if (num == 10)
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
				else
				{
					// Other keys are decoded in full. Field 0 signals a broken stream, and any
					// other field is skipped by its wire type.
					Key key = ProtocolParser.ReadKey((byte)num, stream);
					uint field = key.Field;
					if (field == 0u)
					{
						throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
					}
					ProtocolParser.SkipKey(stream, key);
				}
			}
			return instance;
		}

		/// <summary>
		/// Reads a varint size first: after a prefix of 3 read at position 0, Position is 1 and the
		/// loop stops at 4.
		/// </summary>
		public static BuyLivesRequest DeserializeLengthDelimited(Stream stream, BuyLivesRequest instance)
		{
			long num = (long)((ulong)ProtocolParser.ReadUInt32(stream));
			num += stream.Position;
			while (true)
			{
				if (stream.Position < num)
				{
					int num2 = stream.ReadByte();
					// Running out of bytes before the limit is an error here, whereas in the
					// unbounded loop -1 means done.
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
					else
					{
						Key key = ProtocolParser.ReadKey((byte)num2, stream);
						uint field = key.Field;
						if (field == 0u)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
					}
					continue;
				}
				// Landing exactly on the limit ends parsing; overshooting means a nested read ran
				// past this message.
				if (stream.Position == num)
				{
					break;
				}
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		/// <summary>
		/// The caller gives the length instead of a prefix, so the limit is the current Position
		/// plus length.
		/// </summary>
		public static BuyLivesRequest DeserializeLength(Stream stream, int length, BuyLivesRequest instance)
		{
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
					else
					{
						Key key = ProtocolParser.ReadKey((byte)num2, stream);
						uint field = key.Field;
						if (field == 0u)
						{
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						}
						ProtocolParser.SkipKey(stream, key);
					}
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
			return BuyLivesRequest.SerializeToBytes(this);
		}

		/// <summary>
		/// Throws before writing when Header is null, as the header is required.
		/// </summary>
		public static void Serialize(Stream stream, BuyLivesRequest instance)
		{
			MemoryStream stack = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
			{
				throw new ProtocolBufferException("Header is required by the proto specification.");
			}
			stream.WriteByte(10);
			// Clears the pooled buffer, which may hold an earlier message, and writes the header
			// there first so its byte length can precede it in the output.
			stack.SetLength(0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(stack, instance.Header);
			uint value = (uint)stack.Length;
			ProtocolParser.WriteUInt32(stream, value);
			stack.WriteTo(stream);
			// Hands the buffer back to ProtocolParser.Stack for reuse.
			ProtocolParser.Stack.Push(stack);
		}

		public static byte[] SerializeToBytes(BuyLivesRequest instance)
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				BuyLivesRequest.Serialize(memoryStream, instance);
				result = memoryStream.ToArray();
			}
			return result;
		}

		/// <summary>
		/// Writes the message size as a varint, then the message bytes.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, BuyLivesRequest instance)
		{
			byte[] array = BuyLivesRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)array.Length);
			stream.Write(array, 0, array.Length);
		}
	}
}
