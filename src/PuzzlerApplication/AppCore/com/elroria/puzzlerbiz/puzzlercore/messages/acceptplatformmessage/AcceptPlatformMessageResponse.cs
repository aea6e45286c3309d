/*
 * Encodes and decodes a protocol buffers message whose only known field is a response header
 * (field 1), using the SilentOrbit ProtocolParser helpers. The Deserialize overloads funnel into
 * three loops. These stop at the end of the stream, after a varint length prefix read first, or
 * after a byte count the caller gives. Any field other than tag 10 is read and skipped. Serialize
 * requires the header and writes it through a scratch stream borrowed from ProtocolParser.Stack.
 */
using System.Collections.Generic;
using System.IO;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Acceptplatformmessage
{
	public class AcceptPlatformMessageResponse : IProtoBuf
	{
		/// <summary>
		/// Field 1 is required on serialize. Decoding into an instance that already has a header
		/// merges into that object.
		/// </summary>
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header{ get; set; }

		/// <summary>
		/// Fills this existing instance from the buffer instead of creating a new one.
		/// </summary>
		public IProtoBuf ToObject(byte[ ] buffer)
		{
			return Deserialize(buffer, this);
		}

		/// <summary>
		/// Read from stream until end of the stream
		/// </summary>
		public static AcceptPlatformMessageResponse Deserialize(Stream stream)
		{
			var instance = new AcceptPlatformMessageResponse();
			Deserialize(stream, instance);
			return instance;
		}

		public static AcceptPlatformMessageResponse DeserializeLengthDelimited(Stream stream)
		{
			var instance = new AcceptPlatformMessageResponse();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static AcceptPlatformMessageResponse DeserializeLength(Stream stream, int length)
		{
			var instance = new AcceptPlatformMessageResponse();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static AcceptPlatformMessageResponse Deserialize(byte[ ] buffer)
		{
			var instance = new AcceptPlatformMessageResponse();
			// Reads the whole buffer as one message without a length prefix.
			using (var ms = new MemoryStream(buffer))
			
				Deserialize(ms, instance);
			return instance;
		}

		public static AcceptPlatformMessageResponse Deserialize(byte[ ] buffer, AcceptPlatformMessageResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}

		/// <summary>
		/// Read from stream until end of the stream
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="instance"></param>
		/// <returns></returns>
		public static AcceptPlatformMessageResponse Deserialize(Stream stream, AcceptPlatformMessageResponse instance)
		{
			while (true)
			{
				// In this overload, reaching the end of the stream between fields is the normal
				// finish.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Tag 10 is (1 << 3) | 2: field 1 with the length-delimited wire type.
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
				}

				// Any other key, which may span several bytes, is completed from the byte already
				// read, and its value is then skipped.
				var key = ProtocolParser.ReadKey((byte) keyByte, stream);
				var field = key.Field;
				if(field == 0)
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}

		public static AcceptPlatformMessageResponse DeserializeLengthDelimited(Stream stream, AcceptPlatformMessageResponse instance)
		{
			// The body length comes from a varint prefix, and adding the current position turns it
			// into an absolute end. For example, a length of 12 that ends at position 4 stops at
			// 16.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Landing exactly on the limit ends the message; passing it means a field overran
				// the declared length.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				
				int keyByte = stream.ReadByte();
				// Inside a bounded body, running out of bytes is an error rather than the end.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
				}

				var key = ProtocolParser.ReadKey((byte) keyByte, stream);
				var field = key.Field;
				if(field == 0)
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}

		public static AcceptPlatformMessageResponse DeserializeLength(Stream stream, int length, AcceptPlatformMessageResponse instance)
		{
			// The caller supplies the body length, so no prefix is read. The stream must report
			// Position.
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
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
				}

				var key = ProtocolParser.ReadKey((byte) keyByte, stream);
				var field = key.Field;
				if(field == 0)
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}

		public byte[ ] ToBytes()
		{
			return SerializeToBytes(this);
		}

		public static void Serialize(Stream stream, AcceptPlatformMessageResponse instance)
		{
			// The pooled stream lets the header be measured before its length prefix is written.
			// It is returned to the pool at the end.
			var msField = ProtocolParser.Stack.Pop();

			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			// Writes the tag, then the varint size, then the header bytes copied from the scratch
			// stream.
			stream.WriteByte(10);
			// Clearing the pooled stream drops bytes left from its previous use.
			msField.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);

			uint sizeHeader = (uint) msField.Length;
			ProtocolParser.WriteUInt32(stream, sizeHeader);
			msField.WriteTo (stream);
			ProtocolParser.Stack.Push( msField );
		}
			
		
		public static byte[ ] SerializeToBytes(AcceptPlatformMessageResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Prefixes the encoded size as a varint so DeserializeLengthDelimited can read it back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, AcceptPlatformMessageResponse instance)
		{
			var data = AcceptPlatformMessageResponse.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
}
