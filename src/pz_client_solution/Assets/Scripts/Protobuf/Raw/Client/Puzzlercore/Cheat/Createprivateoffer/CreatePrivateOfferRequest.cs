/*
 * Converts a request made of a request header, an offer kind and a client environment to and from
 * protobuf wire bytes, using the SilentOrbit ProtocolParser helpers. The byte-array overloads and
 * the overloads that take no instance only wrap or allocate, then hand off to one of three stream
 * readers. The readers differ only in where they stop: at end of stream, at a varint length
 * prefix, or at a caller-given length. Each reader first resets both enum fields to their zero
 * members, while an existing Header is merged into rather than replaced. Serialize writes fields
 * 1, 2 and 3 in that order, measuring the header through a pooled MemoryStream so it can be
 * length-prefixed.
 */
using System.IO;
using SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Createprivateoffer
{
	public class CreatePrivateOfferRequest : IProtoBuf
	{
		/// <summary>
		/// Members are numbered 0, 1, 2 in declaration order, and those numbers are what travel as
		/// field 2; the cast on read stores any other number as well.
		/// </summary>
		public enum PrivateOffer
		{
			GLOBAL_DISCOUNT,
			GLOBAL_PRIME_TIME,
			GLOBAL_PRIME_PACKAGE
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

		public CreatePrivateOfferRequest.PrivateOffer Offer { get; set; }

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment PoEnvironment { get; set; }

		/// <summary>
		/// Fills this existing instance rather than a new one, so a Header already set is merged
		/// into and the result is this same object.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return CreatePrivateOfferRequest.Deserialize(buffer, this);
		}

		public static CreatePrivateOfferRequest Deserialize(Stream stream)
		{
			CreatePrivateOfferRequest createPrivateOfferRequest = new CreatePrivateOfferRequest();
			CreatePrivateOfferRequest.Deserialize(stream, createPrivateOfferRequest);
			return createPrivateOfferRequest;
		}

		public static CreatePrivateOfferRequest DeserializeLengthDelimited(Stream stream)
		{
			CreatePrivateOfferRequest createPrivateOfferRequest = new CreatePrivateOfferRequest();
			CreatePrivateOfferRequest.DeserializeLengthDelimited(stream, createPrivateOfferRequest);
			return createPrivateOfferRequest;
		}

		public static CreatePrivateOfferRequest DeserializeLength(Stream stream, int length)
		{
			CreatePrivateOfferRequest createPrivateOfferRequest = new CreatePrivateOfferRequest();
			CreatePrivateOfferRequest.DeserializeLength(stream, length, createPrivateOfferRequest);
			return createPrivateOfferRequest;
		}

		public static CreatePrivateOfferRequest Deserialize(byte[] buffer)
		{
			CreatePrivateOfferRequest instance = new CreatePrivateOfferRequest();
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				CreatePrivateOfferRequest.Deserialize(stream, instance);
			}
			return instance;
		}

		public static CreatePrivateOfferRequest Deserialize(byte[] buffer, CreatePrivateOfferRequest instance)
		{
			using (MemoryStream stream = new MemoryStream(buffer))
			{
				CreatePrivateOfferRequest.Deserialize(stream, instance);
			}
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must hold exactly one message with
		/// nothing after it. Tag bytes 10, 16 and 24 are fields 1, 2 and 3 under the protobuf key
		/// rule (field number shifted left by three, plus wire type 2 for length-delimited or 0 for
		/// varint).
		/// </summary>
		public static CreatePrivateOfferRequest Deserialize(Stream stream, CreatePrivateOfferRequest instance)
		{
			// Resetting to the zero members keeps a reused instance from carrying the previous
			// message's enums when a field is absent; Header is not reset.
			instance.Offer = CreatePrivateOfferRequest.PrivateOffer.GLOBAL_DISCOUNT;
			instance.PoEnvironment = Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment.FACEBOOK_STANDALONE;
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
							instance.PoEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
						}
						else
						{
							// Any other tag may span several bytes, so ReadKey decodes the rest of
							// it and SkipKey jumps over its value; field number 0 is never valid
							// and means the stream is corrupt.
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
						instance.Offer = (CreatePrivateOfferRequest.PrivateOffer)ProtocolParser.ReadUInt64(stream);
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
		
		public static CreatePrivateOfferRequest DeserializeLengthDelimited(Stream stream, CreatePrivateOfferRequest instance)
		{
			instance.Offer = CreatePrivateOfferRequest.PrivateOffer.GLOBAL_DISCOUNT;
			instance.PoEnvironment = Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment.FACEBOOK_STANDALONE;
			// The varint prefix gives the body size, and adding the position after the prefix
			// gives the absolute end; for example, prefix 5 read at position 0 leaves position 1
			// and an end of 6.
			long num = (long)((ulong)ProtocolParser.ReadUInt32(stream));
			num += stream.Position;
			while (stream.Position < num)
			{
				int num2 = stream.ReadByte();
				if (num2 == -1)
				{
					// Here, running out of data before the computed end is an error, unlike in the
					// unbounded reader.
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
						instance.PoEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
					}
				}
				else
				{
					instance.Offer = (CreatePrivateOfferRequest.PrivateOffer)ProtocolParser.ReadUInt64(stream);
				}
			}
			// A field whose value runs past the end leaves the position beyond num, and that is
			// rejected.
			if (stream.Position != num)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}
		
		public static CreatePrivateOfferRequest DeserializeLength(Stream stream, int length, CreatePrivateOfferRequest instance)
		{
			instance.Offer = CreatePrivateOfferRequest.PrivateOffer.GLOBAL_DISCOUNT;
			instance.PoEnvironment = Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment.FACEBOOK_STANDALONE;
			// Works like the length-delimited reader, but the caller supplies the body length and
			// no prefix is read.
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
						instance.PoEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
					}
				}
				else
				{
					instance.Offer = (CreatePrivateOfferRequest.PrivateOffer)ProtocolParser.ReadUInt64(stream);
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
			return CreatePrivateOfferRequest.SerializeToBytes(this);
		}

		public static void Serialize(Stream stream, CreatePrivateOfferRequest instance)
		{
			// Pooled scratch stream that holds the serialized header so its length is known before
			// the prefix is written; it goes back to the pool at the end.
			MemoryStream stack = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
			{
				// Header is required, and a null one throws before any byte reaches stream.
				throw new ProtocolBufferException("Header is required by the proto specification.");
			}
			stream.WriteByte(10);
			// Clears bytes left over from an earlier use of the pooled stream.
			stack.SetLength(0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(stack, instance.Header);
			uint value = (uint)stack.Length;
			ProtocolParser.WriteUInt32(stream, value);
			stack.WriteTo(stream);
			stream.WriteByte(16);
			// Both enums are always written, even at their zero value; the cast through long means
			// a negative value would be sign-extended into a ten-byte varint.
			ProtocolParser.WriteUInt64(stream, (ulong)((long)instance.Offer));
			stream.WriteByte(24);
			ProtocolParser.WriteUInt64(stream, (ulong)((long)instance.PoEnvironment));
			ProtocolParser.Stack.Push(stack);
		}

		public static byte[] SerializeToBytes(CreatePrivateOfferRequest instance)
		{
			byte[] result;
			using (MemoryStream memoryStream = new MemoryStream())
			{
				CreatePrivateOfferRequest.Serialize(memoryStream, instance);
				result = memoryStream.ToArray();
			}
			return result;
		}

		/// <summary>
		/// Serializes to a temporary array first, because the varint length prefix has to come
		/// before the body.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, CreatePrivateOfferRequest instance)
		{
			byte[] array = CreatePrivateOfferRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)array.Length);
			stream.Write(array, 0, array.Length);
		}
	}
}
