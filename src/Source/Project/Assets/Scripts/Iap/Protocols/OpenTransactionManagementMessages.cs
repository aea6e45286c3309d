/*
 * Defines two protocol buffer messages, each with its own encode and decode routines built on
 * SilentOrbit's ProtocolParser: a request holding one required string, Store, and a response
 * holding a numeric ResponseCode and a list of Transactions strings. In each class, every public
 * decode entry point ends up in one of three loops: read to the end of the stream, read a varint
 * length prefix and then a bounded region, or read a length the caller supplies. Every encode path
 * goes through Serialize, and the byte-array and length-prefixed helpers only wrap it. Fields are
 * dispatched on their single key byte, and unknown fields are skipped rather than rejected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Com.Quabeto.Core.Protocol.Payment.Mobile
{
	/// <summary>
	/// Carries Store as field 1 with wire type 2 (length-delimited), whose key byte is 0x0a;
	/// Serialize refuses to encode it without Store.
	/// </summary>
	[Serializable()]
	public class OpenTransactionListRequestMsg : global::Core.Payment.IOTLRequest, SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public OpenTransactionListRequestMsg()
		{}
		
		/// <summary>
		/// Decoding leaves this null if field 1 never appears, and Serialize then throws, so a
		/// decoded message does not always round-trip.
		/// </summary>
		public string Store { get; set; }
		
		/// <summary>
		/// Decodes into this same object and returns it, so any field missing from the buffer keeps
		/// its current value.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		/// <summary>
		/// Deserialize the instance from a stream (without length or field key!)
		/// </summary>
		public static OpenTransactionListRequestMsg Deserialize(Stream stream)
		{
			var instance = new OpenTransactionListRequestMsg();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static OpenTransactionListRequestMsg DeserializeLengthDelimited(Stream stream)
		{
			var instance = new OpenTransactionListRequestMsg();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static OpenTransactionListRequestMsg DeserializeLength(Stream stream, int length)
		{
			var instance = new OpenTransactionListRequestMsg();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// The whole array is decoded as one message with no length prefix, and the MemoryStream is
		/// disposed afterwards.
		/// </summary>
		public static OpenTransactionListRequestMsg Deserialize(byte[] buffer)
		{
			var instance = new OpenTransactionListRequestMsg();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static OpenTransactionListRequestMsg Deserialize(byte[] buffer, OpenTransactionListRequestMsg instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so an empty stream returns the instance unchanged; if
		/// field 1 appears twice, the last value wins.
		/// </summary>
		public static OpenTransactionListRequestMsg Deserialize(Stream stream, OpenTransactionListRequestMsg instance)
		{
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				switch(keyByte)
				{
					// For any other key byte, ReadKey finishes reading a key that may span several
					// varint bytes, and SkipKey then discards that field's payload according to
					// its wire type.
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						// Field number 0 is not valid in the protobuf format, so it signals a
						// corrupt or misaligned stream.
						if(key.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						break;
					// 10 = (field 1 << 3) | wire type 2.
					case 10:
						instance.Store = ProtocolParser.ReadString(stream);
						// Both continue here and break in the default branch lead back to the read
						// loop; break only leaves the switch.
						continue;
				}
			}

			return instance;
		}
	
		public static OpenTransactionListRequestMsg DeserializeLengthDelimited(Stream stream, OpenTransactionListRequestMsg instance)
		{
			// The varint prefix gives the body size in bytes and does not count the prefix itself.
			long length = ProtocolParser.ReadUInt32(stream);
			
			
			// Position is read after the prefix. For example, prefix 0x04 at position 0 leaves
			// Position at 1, so the end is 5. The stream must support Position.
			long endPosition = length + stream.Position;
			while(true)
			{
				// A field that ends exactly at the boundary stops the loop normally. A field whose
				// payload runs past the boundary is only detected here, after it has been read.
				if(stream.Position >= endPosition)
				{
					if(stream.Position == endPosition)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}

				int keyByte = stream.ReadByte();
				// Unlike the unbounded Deserialize, running out of data before the declared end
				// counts as an error.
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
				}
			}

			return instance;
		}
		
		public static OpenTransactionListRequestMsg DeserializeLength(Stream stream, int length, OpenTransactionListRequestMsg instance)
		{
			// Same bounded loop as DeserializeLengthDelimited, but the caller gives the body
			// length, so no prefix is read.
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
				}
			}

			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		/// <summary>
		/// Writes only the body, with no outer length prefix; for example, Store "ab" becomes 0a 02
		/// 61 62.
		/// </summary>
		public static void Serialize(Stream stream, OpenTransactionListRequestMsg instance)
		{
			// The value popped from the shared ProtocolParser.Stack is pushed back once the fields
			// have been written.
			var msField = ProtocolParser.Stack.Pop();
			if(instance.Store == null)
				throw new ProtocolBufferException("Store is required by the proto specification.");
			
			stream.WriteByte(0x0a);
			
			// The string is encoded as UTF-8, so its length prefix counts bytes, not characters.
			ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Store));
			ProtocolParser.Stack.Push(msField);
		}
		
		/// <summary>
		/// Helper to serialize to byte[] instead of to a Stream
		/// </summary>
		public static byte[] SerializeToBytes(OpenTransactionListRequestMsg instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Serializes to a temporary array first, because the byte length has to be written before
		/// the body; "ab" gives 04 0a 02 61 62.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, OpenTransactionListRequestMsg instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
	
	/// <summary>
	/// ResponseCode is field 1, a varint with key byte 0x08; Transactions is field 2, a repeated
	/// length-delimited field with key byte 0x12.
	/// </summary>
	[Serializable()]
	public class OpenTransactionListResponseMsg : global::Core.Payment.IOTLResponse, SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public OpenTransactionListResponseMsg()
		{}
		
		/// <summary>
		/// The decode methods create this list if it is null but never clear it, so decoding into
		/// an instance that already has entries adds to them.
		/// </summary>
		public List<string> Transactions { get; set; }
		
		/// <summary>
		/// Stays 0 if field 1 is absent; since Serialize always writes it, an explicit 0 and a
		/// missing value look the same after decoding.
		/// </summary>
		public uint ResponseCode { get; set; }
		
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		/// <summary>
		/// Deserialize the instance from a stream (without length or field key!)
		/// </summary>
		public static OpenTransactionListResponseMsg Deserialize(Stream stream)
		{
			var instance = new OpenTransactionListResponseMsg();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static OpenTransactionListResponseMsg DeserializeLengthDelimited(Stream stream)
		{
			var instance = new OpenTransactionListResponseMsg();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static OpenTransactionListResponseMsg DeserializeLength(Stream stream, int length)
		{
			var instance = new OpenTransactionListResponseMsg();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static OpenTransactionListResponseMsg Deserialize(byte[] buffer)
		{
			var instance = new OpenTransactionListResponseMsg();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static OpenTransactionListResponseMsg Deserialize(byte[] buffer, OpenTransactionListResponseMsg instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Order on the wire does not matter: each 0x12 adds one string, and each 0x08 overwrites
		/// ResponseCode.
		/// </summary>
		public static OpenTransactionListResponseMsg Deserialize(Stream stream, OpenTransactionListResponseMsg instance)
		{
			if(instance.Transactions == null)
				instance.Transactions = new List<string>();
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
					case 18:
						// Elements keep wire order; two field-2 entries, "a" then "b", give ["a",
						// "b"].
						instance.Transactions.Add(ProtocolParser.ReadString(stream));
						continue;
					case 8:
						instance.ResponseCode = ProtocolParser.ReadUInt32(stream);
						continue;
				}
			}

			return instance;
		}
	
		public static OpenTransactionListResponseMsg DeserializeLengthDelimited(Stream stream, OpenTransactionListResponseMsg instance)
		{
			if(instance.Transactions == null)
				instance.Transactions = new List<string>();
			// The list is created before the prefix is read, so it is non-null even if reading the
			// prefix fails.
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
					case 18:
						instance.Transactions.Add(ProtocolParser.ReadString(stream));
						continue;
					case 8:
						instance.ResponseCode = ProtocolParser.ReadUInt32(stream);
						continue;
				}
			}

			return instance;
		}
		
		public static OpenTransactionListResponseMsg DeserializeLength(Stream stream, int length, OpenTransactionListResponseMsg instance)
		{
			if(instance.Transactions == null)
				instance.Transactions = new List<string>();
			// Same bounded loop as DeserializeLengthDelimited, with the length supplied by the
			// caller and no prefix read.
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
					case 18:
						instance.Transactions.Add(ProtocolParser.ReadString(stream));
						continue;
					case 8:
						instance.ResponseCode = ProtocolParser.ReadUInt32(stream);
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
		/// ResponseCode is written first and always, even when it is 0. A null list writes no
		/// field-2 entries; for example, code 1 with ["t"] gives 08 01 12 01 74.
		/// </summary>
		public static void Serialize(Stream stream, OpenTransactionListResponseMsg instance)
		{
			var msField = ProtocolParser.Stack.Pop();
			
			stream.WriteByte(0x08);
			
			ProtocolParser.WriteUInt32(stream, instance.ResponseCode);
			if(instance.Transactions != null)
			{
				foreach(var i in instance.Transactions)
				{
					// Each element gets its own 0x12 key, because this repeated string field is
					// written unpacked.
					stream.WriteByte(0x12);
					
					ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(i));
				}
			}
			ProtocolParser.Stack.Push(msField);
		}
		
		/// <summary>
		/// Helper to serialize to byte[] instead of to a Stream
		/// </summary>
		public static byte[] SerializeToBytes(OpenTransactionListResponseMsg instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// The prefix is the body's byte count; for example, 08 01 12 01 74 is preceded by 05.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, OpenTransactionListResponseMsg instance)
		{
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
	}

}
