/*
 * Defines a protobuf message with one optional nested field, a RequestHeader at field 1, and
 * converts it to and from the protobuf wire format using the SilentOrbit.ProtocolBuffers helpers.
 * Reading goes through one of three loops that differ only in where they stop: at end of stream,
 * at a varint length prefix, or at a length the caller gives. Each loop dispatches on the key
 * byte, merges the header and skips any other field. Writing builds the header in a scratch
 * MemoryStream taken from ProtocolParser.Stack, so its length can be written before its bytes.
 */
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Getallprivateofferstates
{
	public class GetAllPrivateOfferStatesRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public GetAllPrivateOfferStatesRequest() {}
		/// <summary>
		/// Null means the header is absent. Serialize then writes nothing, so an empty request
		/// serializes to zero bytes.
		/// </summary>
		private Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader _header = null;
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
		{
			get { return _header; }
			set { _header = value; }
		}
		
		/// <summary>Parses the binary stream and merges the information into this instance</summary>
		/// <returns>itself</returns>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so it uses up the rest of the stream. For a message
		/// that has more data after it, use DeserializeLengthDelimited or DeserializeLength.
		/// </summary>
		public static GetAllPrivateOfferStatesRequest Deserialize(Stream stream)
		{
			GetAllPrivateOfferStatesRequest instance = new GetAllPrivateOfferStatesRequest();
			Deserialize(stream, instance);
			return instance;
		}

		public static GetAllPrivateOfferStatesRequest DeserializeLengthDelimited(Stream stream)
		{
			GetAllPrivateOfferStatesRequest instance = new GetAllPrivateOfferStatesRequest();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static GetAllPrivateOfferStatesRequest DeserializeLength(Stream stream, int length)
		{
			GetAllPrivateOfferStatesRequest instance = new GetAllPrivateOfferStatesRequest();
			DeserializeLength(stream, length, instance);
			return instance;
		}
				
		public static GetAllPrivateOfferStatesRequest Deserialize(byte[] buffer)
		{
			return Deserialize(buffer, new GetAllPrivateOfferStatesRequest());
		}
		
		public static GetAllPrivateOfferStatesRequest Deserialize(byte[] buffer, GetAllPrivateOfferStatesRequest instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
			    return Deserialize(ms, instance);
		}
		
		/// <summary>
		/// Merges into instance instead of replacing it. If a header is already there,
		/// RequestHeader.DeserializeLengthDelimited(stream, Header) updates it in place; otherwise
		/// a new header is created.
		/// </summary>
		public static GetAllPrivateOfferStatesRequest Deserialize(Stream stream, GetAllPrivateOfferStatesRequest instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					// Key byte 10 is (field 1 << 3) | wire type 2, the length-delimited header.
					// Matching the raw byte means the key varint does not need to be decoded in
					// the common case.
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					default:
						// Any other byte is decoded as a full key, which can read more bytes for
						// field numbers above 15. Field 0 cannot occur in valid data. Other fields
						// are skipped by wire type and not kept.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
											
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			
			return instance;
		}
		
		
		public static GetAllPrivateOfferStatesRequest DeserializeLengthDelimited(Stream stream, GetAllPrivateOfferStatesRequest instance)
		{
			// The varint length prefix becomes an absolute end position, so the stream must
			// support Position. For example, a prefix of 5 that ends at Position 3 gives a limit
			// of 8.
			long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				if (stream.Position >= limit)
				{
					// Landing exactly on the limit ends the message. Being past it means a nested
					// read ran over the declared length, and this is reported as an error instead
					// of reading on into the next message.
					if (stream.Position == limit)
						break;
					else
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				// Inside a bounded message, reaching end of stream before the limit means the
				// input is cut short. In the unbounded Deserialize, end of stream is the normal
				// stop.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
											
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			
			return instance;
		}
		
		public static GetAllPrivateOfferStatesRequest DeserializeLength(Stream stream, int length, GetAllPrivateOfferStatesRequest instance)
		{
			// Works like DeserializeLengthDelimited, except the caller supplies the byte length
			// and nothing is read from the stream to get it.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				}
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					case 10:
						if(instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					default:
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
											
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
			
			
			return instance;
		}
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		public static void Serialize(Stream stream, GetAllPrivateOfferStatesRequest instance)
		{
			// The scratch stream is popped from ProtocolParser.Stack and pushed back at the end.
			// The header must be fully written into it first, because its length is written before
			// its bytes.
			MemoryStream ms = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			if (instance.Header != null)
			{
				stream.WriteByte(0x0a);
				// Clears anything left in the borrowed buffer before the header is written into
				// it.
				ms.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(ms, instance.Header);
				uint msLen = (uint)ms.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
				ms.WriteTo(stream);
			}
			SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(ms);
		}

		public static byte[] SerializeToBytes(GetAllPrivateOfferStatesRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}


		public static void SerializeLengthDelimited(Stream stream, GetAllPrivateOfferStatesRequest instance)
		{
			// Serializes into a separate array first, so the total length is known for the varint
			// prefix that DeserializeLengthDelimited reads back.
			byte[] buffer = SerializeToBytes(instance);
			uint bufferLength = (uint)buffer.Length;
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, bufferLength);
			stream.Write(buffer, 0, buffer.Length);
		}
	}	
}
