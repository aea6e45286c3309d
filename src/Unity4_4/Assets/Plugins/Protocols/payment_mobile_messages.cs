/*
 * Two protobuf message classes carry a receipt-verification exchange: a request holding a store id
 * and a receipt string, and a response holding a numeric code and a text reply. When
 * NetworkSettings.SetVPP(int) selects these types, NetworkController creates them by type with
 * Activator. It fills the request's Store and Receipt and sends its ToBytes output as a
 * BinaryServerCommand payload, then decodes the reply's payload with ToObject. Each class decodes
 * in three ways that differ only in where reading stops: at the end of the stream, at a varint
 * length prefix read first, or at a caller-given byte count. Unknown fields are skipped rather
 * than rejected, and a field seen twice keeps its last value.
 */
using System;
using System.Text;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;
using System.IO;
using Core.Payment;

namespace Com.Quabeto.Core.Protocol.Payment.Mobile
{
	/// <summary>
	/// Request side: Serialize demands that both Store and Receipt be non-null, while decoding
	/// accepts either one being absent and leaves it unset.
	/// </summary>
	public class VerifyPaymentReceiptRequestMsg : global::Core.Payment.IVPPRequest, global::SilentOrbit.ProtocolBuffers.IProtoBuf
	{	
		public VerifyPaymentReceiptRequestMsg()
		{	
		}
		
		public string Store { get; set; }
		public string Receipt { get; set; }
		
		/// <summary>
		/// Decodes the buffer into this same instance and returns it, so fields absent from the
		/// buffer keep whatever values this object already had.
		/// </summary>
		public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return VerifyPaymentReceiptRequestMsg.Deserialize (buffer, this);
		}
		
		public static VerifyPaymentReceiptRequestMsg Deserialize(Stream stream)
		{
			VerifyPaymentReceiptRequestMsg instance = new VerifyPaymentReceiptRequestMsg();
			VerifyPaymentReceiptRequestMsg.Deserialize(stream, instance);
			return instance;
		}

		public static VerifyPaymentReceiptRequestMsg DeserializeLengthDelimited(Stream stream)
		{
			VerifyPaymentReceiptRequestMsg instance = new VerifyPaymentReceiptRequestMsg();
			VerifyPaymentReceiptRequestMsg.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static VerifyPaymentReceiptRequestMsg DeserializeLength(Stream stream, int length)
		{
			VerifyPaymentReceiptRequestMsg instance = new VerifyPaymentReceiptRequestMsg();
			VerifyPaymentReceiptRequestMsg.DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static VerifyPaymentReceiptRequestMsg Deserialize(byte[] buffer)
		{
			VerifyPaymentReceiptRequestMsg instance = new VerifyPaymentReceiptRequestMsg();
			using(var ms = new MemoryStream(buffer))
				VerifyPaymentReceiptRequestMsg.Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Fills a caller-supplied instance, treating the whole buffer as one message; the
		/// MemoryStream is disposed once reading ends.
		/// </summary>
		public static VerifyPaymentReceiptRequestMsg Deserialize(byte[] buffer, VerifyPaymentReceiptRequestMsg instance)
		{
			using(var ms = new MemoryStream(buffer))
				VerifyPaymentReceiptRequestMsg.Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads key bytes until ReadByte reports end of stream (-1), so it consumes everything
		/// left in the stream; use a length-bounded variant when more data follows the message.
		/// </summary>
		public static VerifyPaymentReceiptRequestMsg Deserialize(Stream stream, VerifyPaymentReceiptRequestMsg instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// A protobuf key is (field number << 3) | wire type, so 10 is field 1 with
					// wire type 2, a length-prefixed UTF-8 string. Keys of fields below 16 fit in
					// one byte, which is why a single-byte match works here.
					case 10:
						instance.Store = ProtocolParser.ReadString(stream);
						continue;
					// 18 = (2 << 3) | 2, the Receipt string.
					case 18:
						instance.Receipt = ProtocolParser.ReadString(stream);
						continue;

					// Any other first byte may begin a multi-byte varint key, so ReadKey continues
					// decoding from it. Field number 0 cannot occur in valid data and aborts
					// decoding, and any other unknown field is skipped according to its wire type.
					default:
						var key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}
		
		public static VerifyPaymentReceiptRequestMsg DeserializeLengthDelimited(Stream stream, VerifyPaymentReceiptRequestMsg instance)
		{
			// The varint prefix is read first and added to the position just after it, so the
			// limit marks the byte past this message; for example, prefix 20 ending at position 1
			// gives limit 21. The stream must report Position.
			long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
			while (true)
			{
				// Landing exactly on the limit ends the message, while being past it means the
				// last field ran beyond the declared length, and that throws.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
				}
				// Unlike the unbounded Deserialize, end of stream before the limit is an error
				// here, because the prefix promised more bytes.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
						instance.Store = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.Receipt = ProtocolParser.ReadString(stream);
						continue;

					default:
						var key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		
			return instance;
		}

		public static VerifyPaymentReceiptRequestMsg DeserializeLength(Stream stream, int length, VerifyPaymentReceiptRequestMsg instance)
		{
			// Same bounded loop as the length-delimited variant, but the caller supplies the byte
			// count instead of it being read from the stream.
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
						instance.Store = ProtocolParser.ReadString(stream);
						continue;
					case 18:
						instance.Receipt = ProtocolParser.ReadString(stream);
						continue;

					default:
						var key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		
			return instance;
		}
		
		/// <summary>
		/// Helper method to serialize without giving a temporary MemoryStream, Serialize(MemoryStream ms, object o)
		/// </summary>
		public byte[] ToBytes()
		{
			// NetworkController calls this through IVPPRequest to build the outgoing command
			// payload.
			return VerifyPaymentReceiptRequestMsg.SerializeToBytes (this);
		}

		/// <summary>
		/// Writes the fields in field-number order, each as a key byte followed by a varint byte
		/// length and the UTF-8 bytes.
		/// </summary>
		public static void Serialize(Stream stream, VerifyPaymentReceiptRequestMsg instance)
		{
			var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

			if (instance.Store == null)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Store is required by the proto specification.");

			// Key (1 << 3) | 2 = 10; WriteBytes then adds the varint length before the bytes, so
			// Store "ab" goes out as 10, 2, 97, 98.
			stream.WriteByte(10); // field = 1, type = 2
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Store));
			// Checked only after Store has already been written, so a null Receipt throws with the
			// Store field already on the stream.
			if (instance.Receipt == null)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Receipt is required by the proto specification.");

			stream.WriteByte(18); // field = 2, type = 2
			ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Receipt));

			global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}

		/// <summary>
		/// Serializes into a fresh MemoryStream and returns a copy of its contents; if Serialize
		/// throws, no array is returned.
		/// </summary>
		public static byte[] SerializeToBytes(VerifyPaymentReceiptRequestMsg instance)
		{
			using(var ms = new MemoryStream())
			{
				VerifyPaymentReceiptRequestMsg.Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Serializes the whole body first because the varint length prefix must be known before
		/// the body is written; a 300-byte body, for example, is preceded by the two bytes 0xAC
		/// 0x02.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, VerifyPaymentReceiptRequestMsg instance)
		{
            byte[] protobuf = VerifyPaymentReceiptRequestMsg.SerializeToBytes(instance);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobuf.Length);
			stream.Write(protobuf, 0, protobuf.Length);
		}
	}
}
namespace Com.Quabeto.Core.Protocol.Payment.Mobile
{
	/// <summary>
	/// Response side: ResponseCode is always serialized, PhpResponse only when non-null.
	/// </summary>
	public class VerifyPaymentReceiptResponseMsg : global::Core.Payment.IVPPResponse, global::SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public VerifyPaymentReceiptResponseMsg()
		{
		}
		
		public uint ResponseCode { get; set; }
		/// <summary>
		/// Explicit interface member narrowing the wire uint to int with a plain cast;
		/// NetworkController compares this int with NetworkSettings.VppCommandOk. In an unchecked
		/// context, values above int.MaxValue turn negative, so 4294967295 becomes -1.
		/// </summary>
		int global::Core.Payment.IVPPResponse.ResponseCode { get { return (int) this.ResponseCode; } }
		/// <summary>
		/// NetworkController runs int.Parse on this text through PHPResponse, expecting statuses
		/// such as -1 or -43, so a null or non-numeric value makes that parse throw.
		/// </summary>
		public string PhpResponse { get; set; }
		/// <summary>
		/// NetworkController calls this with the received command payload, and the result merges
		/// into this instance.
		/// </summary>
		public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return VerifyPaymentReceiptResponseMsg.Deserialize (buffer, this);
		}

		public static VerifyPaymentReceiptResponseMsg Deserialize(Stream stream)
		{
			VerifyPaymentReceiptResponseMsg instance = new VerifyPaymentReceiptResponseMsg();
			VerifyPaymentReceiptResponseMsg.Deserialize(stream, instance);
			return instance;
		}

		public static VerifyPaymentReceiptResponseMsg DeserializeLengthDelimited(Stream stream)
		{
			VerifyPaymentReceiptResponseMsg instance = new VerifyPaymentReceiptResponseMsg();
			VerifyPaymentReceiptResponseMsg.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static VerifyPaymentReceiptResponseMsg DeserializeLength(Stream stream, int length)
		{
			VerifyPaymentReceiptResponseMsg instance = new VerifyPaymentReceiptResponseMsg();
			VerifyPaymentReceiptResponseMsg.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static VerifyPaymentReceiptResponseMsg Deserialize(byte[] buffer)
		{
			VerifyPaymentReceiptResponseMsg instance = new VerifyPaymentReceiptResponseMsg();
			using(var ms = new MemoryStream(buffer))
				VerifyPaymentReceiptResponseMsg.Deserialize(ms, instance);
			return instance;
		}

		public static VerifyPaymentReceiptResponseMsg Deserialize(byte[] buffer, VerifyPaymentReceiptResponseMsg instance)
		{
			using(var ms = new MemoryStream(buffer))
				VerifyPaymentReceiptResponseMsg.Deserialize(ms, instance);
			return instance;
		}

		public static VerifyPaymentReceiptResponseMsg Deserialize(Stream stream, VerifyPaymentReceiptResponseMsg instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;

				switch (keyByte)
				{
					// 8 = (1 << 3) | 0: wire type 0 means ResponseCode arrives as a varint rather
					// than length-prefixed.
					case 8:
						instance.ResponseCode = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.PhpResponse = ProtocolParser.ReadString(stream);
						continue;

					default:
						var key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}
		
		public static VerifyPaymentReceiptResponseMsg DeserializeLengthDelimited(Stream stream, VerifyPaymentReceiptResponseMsg instance)
		{
			// Same bounding as the request: limit equals the prefix value plus the position after
			// the prefix.
			long limit = (long)ProtocolParser.ReadUInt32(stream) + stream.Position;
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
					case 8:
						instance.ResponseCode = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.PhpResponse = ProtocolParser.ReadString(stream);
						continue;

					default:
						var key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}
		
			return instance;
		}

		public static VerifyPaymentReceiptResponseMsg DeserializeLength(Stream stream, int length, VerifyPaymentReceiptResponseMsg instance)
		{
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
					case 8:
						instance.ResponseCode = ProtocolParser.ReadUInt32(stream);
						continue;
					case 18:
						instance.PhpResponse = ProtocolParser.ReadString(stream);
						continue;

					default:
						var key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

						ProtocolParser.SkipKey(stream, key);
						continue;
				}
			}

			return instance;
		}
		
		/// <summary>
		/// Helper method to serialize without giving a temporary MemoryStream, Serialize(MemoryStream ms, object o)
		/// </summary>
		public byte[] ToBytes()
		{
			return VerifyPaymentReceiptResponseMsg.SerializeToBytes (this);
		}

		/// <summary>
		/// Serialize an instance of VerifyPaymentReceiptResponseMsg into a stream.
		/// </summary>
		/// <param name="stream">The stream to serialize into.</param>
		/// <param name="instance">The instance VerifyPaymentReceiptResponseMsg to serialize.</param>
		public static void Serialize(Stream stream, VerifyPaymentReceiptResponseMsg instance)
		{
			var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();

			// ResponseCode has no null state, so it is written even when 0, as the two bytes 8 and
			// 0.
			stream.WriteByte(8); // field = 1, type = 0
			ProtocolParser.WriteUInt32(stream, instance.ResponseCode);
			// A null PhpResponse is simply omitted, and a decoder then leaves that property unset.
			if (instance.PhpResponse != null)
			{
				stream.WriteByte(18); // field = 2, type = 2
				ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.PhpResponse));
			}

			global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}

		/// <summary>
		/// Helper method which serializes an instance of VerifyPaymentReceiptResponseMsg and returns a byte array with the result.
		/// </summary>
		/// <param name="instance">Instance of VerifyPaymentReceiptResponseMsg to serialize.</param>
		/// <returns>Byte array of the serialized instance.</returns>
		public static byte[] SerializeToBytes(VerifyPaymentReceiptResponseMsg instance)
		{
			using(var ms = new MemoryStream())
			{
				VerifyPaymentReceiptResponseMsg.Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Helper method to serialize an instance with a VarInt length prefix.
		/// VarInt is how Protobuf encodes it's length prefix.
		/// See http://code.google.com/apis/protocolbuffers/docs/encoding.html#varints
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, VerifyPaymentReceiptResponseMsg instance)
		{
            byte[] protobuf = VerifyPaymentReceiptResponseMsg.SerializeToBytes(instance);
			global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobuf.Length);
			stream.Write(protobuf, 0, protobuf.Length);
		}
		
		/// <summary>
		/// Replaces both properties from a freshly decoded object, so fields missing from the bytes
		/// reset to 0 or null, whereas ToObject keeps the old values of missing fields.
		/// </summary>
		public void FromBytes(byte[] bytes)
		{
			var obj = Deserialize( bytes );
			
			this.ResponseCode = obj.ResponseCode;
			this.PhpResponse = obj.PhpResponse;
		}
		
		/// <summary>
		/// Read-only alias of PhpResponse; this is the spelling NetworkController reads through
		/// IVPPResponse.
		/// </summary>
		public string PHPResponse { get { return PhpResponse; } }
	}
}
