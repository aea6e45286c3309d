/*
 * Defines a protocol buffer request and response pair, each with its own encode and decode
 * routines built on SilentOrbit's ProtocolParser. The request carries a required Store string and
 * an optional PackageName string; the response carries a numeric ErrorCode and an optional
 * PackageListJson string. In each class, the instance and byte-array entry points feed one of
 * three decode loops: read to the end of the stream, read after a varint length prefix, or read a
 * length the caller supplies. Every encode path runs through Serialize. Fields are dispatched on
 * their single key byte; unknown fields are skipped through ProtocolParser, and field number 0 is
 * rejected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Com.Quabeto.Core.Protocol.Player
{
	/// <summary>
	/// Store is field 1 with key byte 0x0a and must be non-null to encode. PackageName is field 2
	/// with key byte 0x12 and is left out of the output when null.
	/// </summary>
	[Serializable()]
	public class PaymentPackageListRequestMsg : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public PaymentPackageListRequestMsg()
		{}
		
		public string Store { get; set; }
	
		public string PackageName { get; set; }
	
		/// <summary>
		/// Decodes into this object itself, so fields missing from the buffer keep whatever values
		/// they already had.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		/// <summary>
		/// Deserialize the instance from a stream (without length or field key!)
		/// </summary>
		public static PaymentPackageListRequestMsg Deserialize(Stream stream)
		{
			var instance = new PaymentPackageListRequestMsg();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static PaymentPackageListRequestMsg DeserializeLengthDelimited(Stream stream)
		{
			var instance = new PaymentPackageListRequestMsg();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static PaymentPackageListRequestMsg DeserializeLength(Stream stream, int length)
		{
			var instance = new PaymentPackageListRequestMsg();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// Decodes the whole array as one unprefixed message, using a MemoryStream that is disposed
		/// afterwards.
		/// </summary>
		public static PaymentPackageListRequestMsg Deserialize(byte[] buffer)
		{
			var instance = new PaymentPackageListRequestMsg();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static PaymentPackageListRequestMsg Deserialize(byte[] buffer, PaymentPackageListRequestMsg instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Ends quietly when ReadByte returns -1, so an empty stream returns the instance
		/// untouched; a repeated field overwrites the earlier value.
		/// </summary>
		public static PaymentPackageListRequestMsg Deserialize(Stream stream, PaymentPackageListRequestMsg instance)
		{
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					// Any other key byte: ReadKey completes a key that may span several varint
					// bytes, and SkipKey discards that field's payload by wire type.
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						// The protobuf format never uses field number 0, so it marks a corrupt or
						// misaligned stream.
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					case 10:
						instance.Store = ProtocolParser.ReadString(stream);
						continue;
					// 18 = (field 2 << 3) | wire type 2, a length-delimited string.
					case 18:
						instance.PackageName = ProtocolParser.ReadString(stream);
						continue;
				}
			}

			return instance;
		}
	
		public static PaymentPackageListRequestMsg DeserializeLengthDelimited(Stream stream, PaymentPackageListRequestMsg instance)
		{
			// The varint prefix counts body bytes only, not the prefix itself.
			long length = ProtocolParser.ReadUInt32(stream);
			
			
			// Measured from Position after the prefix: prefix 0x06 read at position 0 gives an end
			// of 7. The stream must report Position.
			long endPosition = length + stream.Position;
			while(true)
			{
				// Stopping exactly at the end is normal. Overshooting means a field's declared
				// payload crossed the boundary, which is only noticed after that field has been
				// read.
				if(stream.Position >= endPosition)
				{
					if(stream.Position == endPosition)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				// Inside the bounded region, running out of data before the end is an error, not a
				// normal stop.
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					case 10:
						instance.Store = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.PackageName = ProtocolParser.ReadString(stream);
						continue;
				}
			}

			return instance;
		}
		
		public static PaymentPackageListRequestMsg DeserializeLength(Stream stream, int length, PaymentPackageListRequestMsg instance)
		{
			// Like DeserializeLengthDelimited, but the caller gives the body length, so no prefix
			// is consumed.
			long endPosition = stream.Position + length;
			while(true)
			{
				if(stream.Position >= endPosition)
				{
					if(stream.Position == endPosition)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					case 10:
						instance.Store = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.PackageName = ProtocolParser.ReadString(stream);
						continue;
				}
			}

			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		/// <summary>
		/// Writes Store first and then, if present, PackageName. For example, Store "s" with
		/// PackageName "p" gives 0a 01 73 12 01 70, with no outer length prefix.
		/// </summary>
		public static void Serialize(Stream stream, PaymentPackageListRequestMsg instance)
		{
			// The value taken from the shared ProtocolParser.Stack is put back after the fields
			// are written.
			var msField = ProtocolParser.Stack.Pop();
			if(instance.Store == null)
				throw new ProtocolBufferException("Store is required by the proto specification.");
			
			stream.WriteByte(0x0a);
			
			ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Store));
			// A null PackageName is simply left out, and decoding that output leaves PackageName
			// null. An empty string, in contrast, is written as 12 00.
			if(instance.PackageName != null)
			{
				stream.WriteByte(0x12);
				
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PackageName));
			}
			ProtocolParser.Stack.Push(msField);
		}
		
		/// <summary>
		/// Helper to serialize to byte[] instead of to a Stream
		/// </summary>
		public static byte[] SerializeToBytes(PaymentPackageListRequestMsg instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// The body is built in memory first so that its byte count can be written as the varint
		/// prefix; the example above gets prefix 06.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, PaymentPackageListRequestMsg instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
	/// <summary>
	/// ErrorCode is field 1, a varint with key byte 0x08, and is always encoded. PackageListJson is
	/// field 2 with key byte 0x12 and is encoded only when non-null.
	/// </summary>
	[Serializable()]
	public class PaymentPackageListResponseMsg : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public PaymentPackageListResponseMsg()
		{}
		
		/// <summary>
		/// Stays 0 when field 1 is missing; since Serialize always writes it, a missing value and
		/// an explicit 0 look the same.
		/// </summary>
		public uint ErrorCode { get; set; }
	
		/// <summary>
		/// Held as an opaque string; this class neither parses nor checks its contents.
		/// </summary>
		public string PackageListJson { get; set; }
	
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		/// <summary>
		/// Deserialize the instance from a stream (without length or field key!)
		/// </summary>
		public static PaymentPackageListResponseMsg Deserialize(Stream stream)
		{
			var instance = new PaymentPackageListResponseMsg();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static PaymentPackageListResponseMsg DeserializeLengthDelimited(Stream stream)
		{
			var instance = new PaymentPackageListResponseMsg();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static PaymentPackageListResponseMsg DeserializeLength(Stream stream, int length)
		{
			var instance = new PaymentPackageListResponseMsg();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static PaymentPackageListResponseMsg Deserialize(byte[] buffer)
		{
			var instance = new PaymentPackageListResponseMsg();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static PaymentPackageListResponseMsg Deserialize(byte[] buffer, PaymentPackageListResponseMsg instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until the end of the stream; fields may arrive in any order, and a repeated field
		/// overwrites the earlier value.
		/// </summary>
		public static PaymentPackageListResponseMsg Deserialize(Stream stream, PaymentPackageListResponseMsg instance)
		{
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					// 8 = (field 1 << 3) | wire type 0, a varint.
					case 8:
						instance.ErrorCode = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.PackageListJson = ProtocolParser.ReadString(stream);
						continue;
				}
			}

			return instance;
		}
	
		public static PaymentPackageListResponseMsg DeserializeLengthDelimited(Stream stream, PaymentPackageListResponseMsg instance)
		{
			// The prefix gives the body length in bytes; fields are read until Position reaches
			// the end computed after the prefix.
			long length = ProtocolParser.ReadUInt32(stream);
			
			
			long endPosition = length + stream.Position;
			while(true)
			{
				if(stream.Position >= endPosition)
				{
					if(stream.Position == endPosition)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				// A stream that ends before the declared length throws instead of returning a
				// partly filled instance.
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					case 8:
						instance.ErrorCode = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.PackageListJson = ProtocolParser.ReadString(stream);
						continue;
				}
			}

			return instance;
		}
		
		public static PaymentPackageListResponseMsg DeserializeLength(Stream stream, int length, PaymentPackageListResponseMsg instance)
		{
			// The caller-supplied length marks the end, and no prefix is read from the stream.
			long endPosition = stream.Position + length;
			while(true)
			{
				if(stream.Position >= endPosition)
				{
					if(stream.Position == endPosition)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					case 8:
						instance.ErrorCode = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.PackageListJson = ProtocolParser.ReadString(stream);
						continue;
				}
			}

			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		/// <summary>
		/// ErrorCode 0 with a null PackageListJson still produces two bytes, 08 00; code 5 with
		/// "[]" gives 08 05 12 02 5b 5d.
		/// </summary>
		public static void Serialize(Stream stream, PaymentPackageListResponseMsg instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			
			stream.WriteByte(0x08);
			
			ProtocolParser.WriteUInt32(stream, instance.ErrorCode);
			// The string is encoded as UTF-8, so its length prefix counts bytes, which differs
			// from the character count for non-ASCII text.
			if(instance.PackageListJson != null)
			{
				stream.WriteByte(0x12);
				
				ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.PackageListJson));
			}
			ProtocolParser.Stack.Push(msField);
		}
		
		/// <summary>
		/// Helper to serialize to byte[] instead of to a Stream
		/// </summary>
		public static byte[] SerializeToBytes(PaymentPackageListResponseMsg instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Writes the varint body length before the body; for the two-byte 08 00 body, the output
		/// is 02 08 00.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, PaymentPackageListResponseMsg instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
