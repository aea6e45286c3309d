/*
 * Encodes and decodes the reply to a running-offers request: a required response header, a numeric
 * error code, and three optional text fields for started, running and finished private offers.
 * Decoding has three entry loops that differ only in where they stop: at the end of the stream,
 * after a varint length prefix, or at a length the caller gives. Each loop resets the error code
 * first and then dispatches on the key byte. Serialize writes the fields in field-number order and
 * borrows a pooled MemoryStream from ProtocolParser to measure the nested header.
 */
#pragma warning disable 0414
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Offers.Getrunningoffers
{
	public class GetRunningOffersResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		/// <summary>
		/// Only zero has a meaning stated in the code's own comment; the decoder casts whatever
		/// number arrives without checking it against these members.
		/// </summary>
		public enum CustomError
		{
			UNUSED_SLOT = 0,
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

		public GetRunningOffersResponse()
		{
		}

		/// <summary>
		/// The required server response header.
		/// </summary>
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

		/// <summary>
		/// If return is unequal unused_slot, the invocation of this command failed. Please, read the table of protocol errors.
		/// </summary>
		public GetRunningOffersResponse.CustomError customError { get; set; }

		/// <summary>
		/// The offer fields are plain strings; null means the field is left out when encoding.
		/// </summary>
		public string StartedPrivateOffers { get; set; }

		public string RunningPrivateOffers { get; set; }

		public string FinishedPrivateOffers { get; set; }

		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}

		public static GetRunningOffersResponse Deserialize(Stream stream)
		{
			GetRunningOffersResponse instance = new GetRunningOffersResponse();
			Deserialize(stream, instance);
			return instance;
		}

		public static GetRunningOffersResponse DeserializeLengthDelimited(Stream stream)
		{
			GetRunningOffersResponse instance = new GetRunningOffersResponse();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static GetRunningOffersResponse DeserializeLength(Stream stream, int length)
		{
			GetRunningOffersResponse instance = new GetRunningOffersResponse();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static GetRunningOffersResponse Deserialize(byte[] buffer)
		{
			GetRunningOffersResponse instance = new GetRunningOffersResponse();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static GetRunningOffersResponse Deserialize(byte[] buffer, GetRunningOffersResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		public static GetRunningOffersResponse Deserialize(Stream stream, GetRunningOffersResponse instance)
		{
			// Resetting to UNUSED_SLOT makes an input without field 2 read as success, even on a
			// reused instance; Header and the three strings are not reset, so they keep earlier
			// values when the input lacks them.
			instance.customError = GetRunningOffersResponse.CustomError.UNUSED_SLOT;
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// Key bytes are field << 3 | wire type: 10 is field 1 length-delimited, 16 is
					// field 2 varint, and 26, 34 and 42 are fields 3 to 5 length-delimited (for
					// example 42 = 5 << 3 | 2).
					case 10:
						if(instance.Header == null) instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						// The varint is read as 64 bits and cast straight to the enum, so a number
						// outside 0 to 9 is stored without complaint.
						instance.customError = (GetRunningOffersResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						// If a field appears more than once, each later occurrence overwrites the
						// earlier one, so the last one wins.
						instance.StartedPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.RunningPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.FinishedPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static GetRunningOffersResponse DeserializeLengthDelimited(Stream stream, GetRunningOffersResponse instance)
		{
			instance.customError = GetRunningOffersResponse.CustomError.UNUSED_SLOT;
			// The limit is the prefix value plus the position just after the prefix, and the loop
			// must end exactly there.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				// A stream that ends before the limit is reached counts as truncated input.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						if(instance.Header == null) instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.customError = (GetRunningOffersResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.StartedPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.RunningPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.FinishedPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public static GetRunningOffersResponse DeserializeLength(Stream stream, int length, GetRunningOffersResponse instance)
		{
			instance.customError = GetRunningOffersResponse.CustomError.UNUSED_SLOT;
			// The caller supplies the byte count here, and the bounds check works the same way as
			// in the prefixed form.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();

				switch (keyByte)
				{
					case 10:
						if(instance.Header == null) instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 16:
						instance.customError = (GetRunningOffersResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:
						instance.StartedPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					case 34:
						instance.RunningPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					case 42:
						instance.FinishedPrivateOffers = ProtocolParser.ReadString(stream);
						continue;
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if (key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			return instance;
		}

		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		public static void Serialize(Stream stream, GetRunningOffersResponse instance)
		{
			// Borrowed from ProtocolParser's pool so the header can be encoded and measured before
			// its length prefix is written; it is pushed back at the end.
			var ms = ProtocolParser.Stack.Pop();

			// Header is the only required field, and a missing one throws before anything is
			// written.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(0x0A);
			// Clears bytes left in the pooled stream by an earlier message.
			ms.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(ms, instance.Header);
			uint Headerlength = (uint)ms.Length;
			ProtocolParser.WriteUInt32(stream, Headerlength);
			ms.WriteTo(stream);
			// The error code is written every time, even when it is UNUSED_SLOT, so the encoded
			// reply always carries field 2; BUFFER_SLOT_3, for example, yields 0x10 0x03.
			stream.WriteByte(0x10);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
			// An empty string is not null and is still written, as the tag followed by a zero
			// length; only null omits the field.
			if (instance.StartedPrivateOffers != null)
			{
				stream.WriteByte(0x1A);
				// The UTF-8 bytes go through WriteBytes, the length-delimited form that ReadString
				// reads back.
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.StartedPrivateOffers));
			}
			if (instance.RunningPrivateOffers != null)
			{
				stream.WriteByte(0x22);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.RunningPrivateOffers));
			}
			if (instance.FinishedPrivateOffers != null)
			{
				stream.WriteByte(0x2A);
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.FinishedPrivateOffers));
			}
			ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(GetRunningOffersResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, GetRunningOffersResponse instance)
		{
			// Encoding to an array first gives the byte count needed for the varint prefix ahead
			// of the data.
			byte[] data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
