/*
 * Encodes and decodes the reset-data request, which holds a required request header, a required
 * external platform credential, and a DeleteEverything flag. Decoding uses the same three stop
 * conditions as the header's readers: end of stream, a varint length prefix, or a caller-supplied
 * length. Both nested messages are handed to their own length-delimited readers. Serialization
 * builds each nested message in one pooled MemoryStream so it can be written with its length
 * prefix.
 */
using System.Collections.Generic;
using System.IO;
using SilentOrbit.ProtocolBuffers;
using Com.Elroria.Echaplatformserver.Protobuf.Common;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Resetdata
{
	public class ResetDataRequest : IProtoBuf
	{
		public RequestHeader Header { get; set;}
		public ExternalPlatformCredential Credentials { get; set;}
		/// <summary>
		/// Field 3, a varint. No reader resets it, so a merge into an existing instance keeps the
		/// old value when the field is absent, while a new instance starts at false.
		/// </summary>
		public bool DeleteEverything { get; set;}
		/// <summary>
		/// Merges into this instance, so fields missing from the buffer keep whatever this object
		/// already held.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }
		
		public static ResetDataRequest Deserialize(Stream stream)
		{
			ResetDataRequest instance = new ResetDataRequest();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static ResetDataRequest DeserializeLengthDelimited(Stream stream)
		{
			ResetDataRequest instance = new ResetDataRequest();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static ResetDataRequest DeserializeLength(Stream stream, int length)
		{
			ResetDataRequest instance = new ResetDataRequest();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static ResetDataRequest Deserialize(byte[] buffer)
		{
			ResetDataRequest instance = new ResetDataRequest();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static ResetDataRequest Deserialize(byte[] buffer, ResetDataRequest instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Stops only when the stream ends. Header and Credentials may still be null afterwards,
		/// because required fields are checked only in Serialize.
		/// </summary>
		public static ResetDataRequest Deserialize(Stream stream, ResetDataRequest instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					// Key 10 is field 1, length-delimited. RequestHeader's reader resets its three
					// defaults even when merging into an existing Header.
					case 10:  
						if (instance.Header == null)
							instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
						else
							RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					// Key 18 is field 2, length-delimited (2 × 8 + 2). As with the header, an
					// existing credential object is merged into rather than replaced.
					case 18:  
						if (instance.Credentials == null)
							instance.Credentials = ExternalPlatformCredential.DeserializeLengthDelimited(stream);
						else
							ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
						continue;
					// Key 24 is field 3 with varint wire type (3 × 8 + 0).
					case 24: 
						instance.DeleteEverything = ProtocolParser.ReadBool(stream);
						continue;
				}
				
			}
			
			
			return instance;
		}
		
		public static ResetDataRequest DeserializeLengthDelimited(Stream stream, ResetDataRequest instance)
		{
			// Turns the varint length into an absolute end position. Input that ends early throws
			// EndOfStreamException, and any overrun past the limit throws after the loop.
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
							instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
						else
							RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:  
						if (instance.Credentials == null)
							instance.Credentials = ExternalPlatformCredential.DeserializeLengthDelimited(stream);
						else
							ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
						continue;
					case 24: 
						instance.DeleteEverything = ProtocolParser.ReadBool(stream);
						continue;
				}
				
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		
		public static ResetDataRequest DeserializeLength(Stream stream, int length, ResetDataRequest instance)
		{
			// Uses the caller's byte count as the limit instead of reading a prefix. The overrun
			// check after the loop still applies.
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
							instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
						else
							RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:  
						if (instance.Credentials == null)
							instance.Credentials = ExternalPlatformCredential.DeserializeLengthDelimited(stream);
						else
							ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Credentials);
						continue;
					case 24: 
						instance.DeleteEverything = ProtocolParser.ReadBool(stream);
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

		public static void Serialize(Stream stream, ResetDataRequest instance)
		{
			// Takes a pooled buffer that is reused for both nested messages and returned at the
			// end.
			var msS4 = ProtocolParser.Stack.Pop();
			
			// A null Header throws before any byte is written. A null Credentials throws only
			// after the header bytes have already gone to the stream.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			msS4.SetLength(0);
			RequestHeader.Serialize(msS4, instance.Header);
			uint lengthS4 = (uint)msS4.Length;
			ProtocolParser.WriteUInt32(stream, lengthS4);
			msS4.WriteTo(stream);
			
			if (instance.Credentials == null)
				throw new ProtocolBufferException("Credentials is required by the proto specification.");
			stream.WriteByte(18);
			msS4.SetLength(0);
			ExternalPlatformCredential.Serialize(msS4, instance.Credentials);
			// This length is measured after SetLength(0) and re-serialization, so it counts only
			// the credential bytes and none left from the header.
			uint lengthS9 = (uint)msS4.Length;
			ProtocolParser.WriteUInt32(stream, lengthS9);
			msS4.WriteTo(stream);
			
			stream.WriteByte(24);
			// Always written, with false encoded as 0.
			ProtocolParser.WriteBool(stream, instance.DeleteEverything);
			
			// Returns the buffer to the pool for the next Serialize call.
			ProtocolParser.Stack.Push(msS4);
		}
		
		public static byte[] SerializeToBytes(ResetDataRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, ResetDataRequest instance)
		{
			// The message is serialized to an array first so its length can be written as the
			// varint prefix ahead of the body.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
