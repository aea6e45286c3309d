/*
 * Encodes and decodes the reset-data response, whose only field is a required ResponseHeader at
 * field 1. Its readers mirror the request's: they run to the end of the stream, up to a
 * varint-prefixed length, or up to a given length, and skip unknown keys. Serialize writes the
 * header as a length-prefixed submessage through a pooled buffer.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Resetdata;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Resetdata
{
	public class ResetDataResponse : IProtoBuf
	{
		public ResponseHeader Header { get; set;}
		/// <summary>
		/// Merges into this instance. A buffer with no header field leaves the current Header
		/// unchanged.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }
		
		public static ResetDataResponse Deserialize(Stream stream)
		{
			ResetDataResponse instance = new ResetDataResponse();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static ResetDataResponse DeserializeLengthDelimited(Stream stream)
		{
			ResetDataResponse instance = new ResetDataResponse();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ResetDataResponse DeserializeLength(Stream stream, int length)
		{
			ResetDataResponse instance = new ResetDataResponse();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static ResetDataResponse Deserialize(byte[] buffer)
		{
			ResetDataResponse instance = new ResetDataResponse();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static ResetDataResponse Deserialize(byte[] buffer, ResetDataResponse instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static ResetDataResponse Deserialize(Stream stream, ResetDataResponse instance)
		{
			// An empty stream returns an instance whose Header is still null. The required-field
			// rule is enforced only when serializing.
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					default:
						// Skips any key other than 10, including field 1 sent with a
						// non-length-delimited wire type. Field 0 throws because no valid key uses
						// it.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					// Key 10 is field 1, length-delimited. A second header field merges into the
					// first instead of replacing it.
					case 10:  
						if (instance.Header == null)
							instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
						else
							ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
				}
				
			}
			
			
			return instance;
		}
		
		public static ResetDataResponse DeserializeLengthDelimited(Stream stream, ResetDataResponse instance)
		{
			// A prefix of 5 read at Position 40 stops parsing at 45. A header running past 45
			// makes the check after the loop throw.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 10:  
						if (instance.Header == null)
							instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
						else
							ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
				}
				
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		
		public static ResetDataResponse DeserializeLength(Stream stream, int length, ResetDataResponse instance)
		{
			// The limit is measured from the current position, and a length of 0 returns the
			// instance unchanged.
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 10:  
						if (instance.Header == null)
							instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
						else
							ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
				}
				
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes (this);
		}

		public static void Serialize(Stream stream, ResetDataResponse instance)
		{
			// Takes a pooled buffer so the header's byte count is known before its length prefix
			// is written.
			var msS4 = ProtocolParser.Stack.Pop();
			
			// The header is required, and a null header throws before any byte reaches the stream.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			msS4.SetLength(0);
			// The header is serialized into the cleared buffer, and the buffer's length then
			// becomes the varint prefix that comes before the copied bytes.
			ResponseHeader.Serialize(msS4, instance.Header);
			uint lengthS4 = (uint)msS4.Length;
			ProtocolParser.WriteUInt32(stream, lengthS4);
			msS4.WriteTo(stream);
			
			// Returns the buffer to the pool so later serializations can reuse it.
			ProtocolParser.Stack.Push(msS4);
		}
		
		public static byte[] SerializeToBytes(ResetDataResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, ResetDataResponse instance)
		{
			// The message is serialized to an array first because its length prefix must be
			// written before the body.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
