/*
 * Reads and writes the request header message in protocol buffer wire format by matching each
 * field's key byte directly. The three readers differ only in where parsing stops: at the end of
 * the stream, at a length taken from a varint prefix, or at a length the caller supplies. The
 * byte-array and allocating overloads all route into them. Each reader first resets DeviceId,
 * ClientCallbackId and TrackingDeviceId to fixed defaults and then overwrites whatever fields are
 * present. Serialize copies the two nested messages into a pooled MemoryStream so that each one's
 * length prefix can be written before its bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;
using Com.Elroria.Echaplatformserver.Protobuf.Xmlversions;

namespace Com.Elroria.Echaplatformserver.Protobuf.Common
{
	public class RequestHeader : IProtoBuf
	{
		public string SessionId { get; set;}
		/// <summary>
		/// Carried as a varint. A negative value is sign-extended to 64 bits when written, and
		/// reading keeps only the low 32 bits of what ReadUInt64 returns.
		/// </summary>
		public int Timestamp { get; set;}
		public PlayerCredential PlayerCredentials { get; set;}
		public ClientEnvironment ClientEnvironment { get; set;}
		public string DeviceId { get; set;}
		/// <summary>
		/// Decodes to -1 when absent. Writing -1 through (ulong) gives 0xFFFFFFFFFFFFFFFF, a
		/// ten-byte varint, and the (int) cast on read turns that back into -1.
		/// </summary>
		public int ClientCallbackId { get; set;}
		public int TrackingDeviceId { get; set;}
		public XmlVersions XmlVersions { get; set;}
		/// <summary>
		/// Merges into this instance. Fields missing from the buffer keep their current values,
		/// except the three that Deserialize resets to defaults.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }
		
		public static RequestHeader Deserialize(Stream stream)
		{
			RequestHeader instance = new RequestHeader();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static RequestHeader DeserializeLengthDelimited(Stream stream)
		{
			RequestHeader instance = new RequestHeader();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static RequestHeader DeserializeLength(Stream stream, int length)
		{
			RequestHeader instance = new RequestHeader();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static RequestHeader Deserialize(byte[] buffer)
		{
			RequestHeader instance = new RequestHeader();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static RequestHeader Deserialize(byte[] buffer, RequestHeader instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1, so the stream must hold exactly one message with no
		/// length prefix and no trailing data. An empty stream yields an instance holding only the
		/// defaults.
		/// </summary>
		public static RequestHeader Deserialize(Stream stream, RequestHeader instance)
		{
			// These defaults are set before the loop so that fields absent from the input still
			// get them, while fields that are present overwrite them.
			instance.DeviceId = "FACEBOOK";
			instance.ClientCallbackId = -1;
			instance.TrackingDeviceId = 0;
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					default:
						// Every key byte not matched by a case lands here. ReadKey decodes the
						// full varint key, so fields numbered 16 or higher (which need multi-byte
						// keys) and known fields sent with an unexpected wire type are skipped
						// instead of misread.
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					// Each case label is a whole key byte, (field << 3) | wire type. For example,
					// 10 is field 1 length-delimited, 16 is field 2 varint, and 66 is field 8
					// length-delimited (8 × 8 + 2).
					case 10: 
						instance.SessionId = ProtocolParser.ReadString(stream);
						continue;
					case 16: 
						instance.Timestamp = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:  
						// If the nested message is already set, it is merged rather than replaced,
						// so a repeated field 3 combines its contents into one object.
						if (instance.PlayerCredentials == null)
							instance.PlayerCredentials = PlayerCredential.DeserializeLengthDelimited(stream);
						else
							PlayerCredential.DeserializeLengthDelimited(stream, instance.PlayerCredentials);
						continue;
					case 32: 
						// The C# enum cast accepts any int, so a number with no matching
						// ClientEnvironment member is still stored as it is.
						instance.ClientEnvironment = (ClientEnvironment)(int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 42: 
						instance.DeviceId = ProtocolParser.ReadString(stream);
						continue;
					case 48: 
						instance.ClientCallbackId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 56: 
						instance.TrackingDeviceId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:  
						if (instance.XmlVersions == null)
							instance.XmlVersions = XmlVersions.DeserializeLengthDelimited(stream);
						else
							XmlVersions.DeserializeLengthDelimited(stream, instance.XmlVersions);
						continue;
				}
				
			}
			
			
			return instance;
		}
		
		public static RequestHeader DeserializeLengthDelimited(Stream stream, RequestHeader instance)
		{
			instance.DeviceId = "FACEBOOK";
			instance.ClientCallbackId = -1;
			instance.TrackingDeviceId = 0;
			// The varint length is turned into an absolute end position. For example, a prefix of
			// 12 read when Position is 100 limits parsing to position 112. The stream must report
			// Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Running out of input before the limit counts as truncation and throws, unlike
				// the unbounded reader, which just stops.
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
						instance.SessionId = ProtocolParser.ReadString(stream);
						continue;
					case 16: 
						instance.Timestamp = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:  
						if (instance.PlayerCredentials == null)
							instance.PlayerCredentials = PlayerCredential.DeserializeLengthDelimited(stream);
						else
							PlayerCredential.DeserializeLengthDelimited(stream, instance.PlayerCredentials);
						continue;
					case 32: 
						instance.ClientEnvironment = (ClientEnvironment)(int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 42: 
						instance.DeviceId = ProtocolParser.ReadString(stream);
						continue;
					case 48: 
						instance.ClientCallbackId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 56: 
						instance.TrackingDeviceId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:  
						if (instance.XmlVersions == null)
							instance.XmlVersions = XmlVersions.DeserializeLengthDelimited(stream);
						else
							XmlVersions.DeserializeLengthDelimited(stream, instance.XmlVersions);
						continue;
				}
				
			}
			
			// A field whose value runs across the boundary leaves Position past the limit, and
			// this check rejects the message.
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		
		public static RequestHeader DeserializeLength(Stream stream, int length, RequestHeader instance)
		{
			instance.DeviceId = "FACEBOOK";
			instance.ClientCallbackId = -1;
			instance.TrackingDeviceId = 0;
			// The length is counted from the current position, with no prefix read. A length of 0
			// reads nothing and applies only the defaults.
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
						instance.SessionId = ProtocolParser.ReadString(stream);
						continue;
					case 16: 
						instance.Timestamp = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 26:  
						if (instance.PlayerCredentials == null)
							instance.PlayerCredentials = PlayerCredential.DeserializeLengthDelimited(stream);
						else
							PlayerCredential.DeserializeLengthDelimited(stream, instance.PlayerCredentials);
						continue;
					case 32: 
						instance.ClientEnvironment = (ClientEnvironment)(int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 42: 
						instance.DeviceId = ProtocolParser.ReadString(stream);
						continue;
					case 48: 
						instance.ClientCallbackId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 56: 
						instance.TrackingDeviceId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:  
						if (instance.XmlVersions == null)
							instance.XmlVersions = XmlVersions.DeserializeLengthDelimited(stream);
						else
							XmlVersions.DeserializeLengthDelimited(stream, instance.XmlVersions);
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

		public static void Serialize(Stream stream, RequestHeader instance)
		{
			// Takes a reusable buffer from the shared pool. It must be pushed back at the end so
			// later calls can reuse it.
			var msS4 = ProtocolParser.Stack.Pop();
			
			// Because this check runs before anything is written, a null SessionId throws with the
			// stream untouched.
			if (instance.SessionId == null)
				throw new ProtocolBufferException("SessionId is required by the proto specification.");
			stream.WriteByte(10);
			var bytesS4 = Encoding.UTF8.GetBytes(instance.SessionId);
			ProtocolParser.WriteBytes(stream, bytesS4);
			
			
			// Always written, even when 0. The other varint fields below behave the same way,
			// while DeviceId and the nested messages are written only when non-null.
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.Timestamp);
			
			if (instance.PlayerCredentials != null)
			{
				stream.WriteByte(26);
				// Clears bytes left from earlier use of the pooled buffer, so the measured length
				// covers only this nested message.
				msS4.SetLength(0);
				PlayerCredential.Serialize(msS4, instance.PlayerCredentials);
				uint lengthS4 = (uint)msS4.Length;
				// The length prefix has to precede the bytes, which is why the nested message is
				// built in the buffer first and copied afterwards.
				ProtocolParser.WriteUInt32(stream, lengthS4);
				msS4.WriteTo(stream);
			}
			
			stream.WriteByte(32);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClientEnvironment);
			if (instance.DeviceId != null)
			{
				stream.WriteByte(42);
				var bytesS10 = Encoding.UTF8.GetBytes(instance.DeviceId);
				ProtocolParser.WriteBytes(stream, bytesS10);
			}
			
			
			// A negative value here is written as a ten-byte varint, because the (ulong) cast
			// sign-extends it.
			stream.WriteByte(48);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClientCallbackId);
			
			
			stream.WriteByte(56);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TrackingDeviceId);
			
			if (instance.XmlVersions != null)
			{
				stream.WriteByte(66);
				// Reusing the same buffer is possible because the PlayerCredentials bytes were
				// already copied out to the stream.
				msS4.SetLength(0);
				XmlVersions.Serialize(msS4, instance.XmlVersions);
				uint lengthS4 = (uint)msS4.Length;
				ProtocolParser.WriteUInt32(stream, lengthS4);
				msS4.WriteTo(stream);
			}
			
			// Returns the buffer to the pool for the next Serialize call.
			ProtocolParser.Stack.Push(msS4);
		}
		
		public static byte[] SerializeToBytes(RequestHeader instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, RequestHeader instance)
		{
			// The whole message is built into an array first because its byte count must be
			// written as the varint prefix before the body.
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
