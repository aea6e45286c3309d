/*
 * Converts a registration request with eight fields to and from protocol buffer wire format: a
 * varint enum, a string, two nested messages and four int fields sent as 64-bit varints. Each read
 * loop first sets DeviceId to a fixed string and TrackingDeviceId to 0. It then reads keys until
 * end of stream or the length limit, merging nested messages into existing ones and skipping
 * unknown fields. Serialize always writes the scalar fields, and writes the string and nested
 * messages only when they are non-null. It encodes each nested message into one scratch stream
 * from ProtocolParser.Stack so its length can be written first.
 */
using SilentOrbit.ProtocolBuffers;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Com.Elroria.Echaplatformserver.Protobuf.Autoregister {
	public class AutoregisterRequest : SilentOrbit.ProtocolBuffers.IProtoBuf {

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment ClientEnvironment { get; set; }
		public string DeviceId { get; set; }
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential ExistingCredentials { get; set; }
		public int UnusedSlot1 { get; set; }
		public int ClientTime { get; set; }
		public int UnusedSlot2 { get; set; }
		public int TrackingDeviceId { get; set; }
		public Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions XmlVersions { get; set; }

		/// <summary>
		/// Fills this instance instead of a new one and returns this; DeviceId and TrackingDeviceId
		/// are reset to their defaults, and other absent fields keep their values.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}

		#region Standard static Serialize methods

		public static AutoregisterRequest Deserialize(Stream stream) {
			var instance = new AutoregisterRequest();
			AutoregisterRequest.Deserialize(stream, instance);
			return instance;
		}

		public static AutoregisterRequest DeserializeLengthDelimited(Stream stream) {
			var instance = new AutoregisterRequest();
			AutoregisterRequest.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static AutoregisterRequest DeserializeLength(Stream stream, int length) {
			var instance = new AutoregisterRequest();
			AutoregisterRequest.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static AutoregisterRequest Deserialize(byte[] buffer) {
			var instance = new AutoregisterRequest();
			using(var ms = new MemoryStream(buffer))
				AutoregisterRequest.Deserialize(ms, instance);
			return instance;
		}

		public static AutoregisterRequest Deserialize(byte[] buffer, AutoregisterRequest instance) {
			using(var ms = new MemoryStream(buffer))
				AutoregisterRequest.Deserialize(ms, instance);
			return instance;
		}

		public static AutoregisterRequest Deserialize(Stream stream, AutoregisterRequest instance) {
			// Defaults set before reading: a message without field 2 gets this string and one
			// without field 7 gets 0. They are set only here, so a newly constructed instance has
			// a null DeviceId until it is deserialized.
			instance.DeviceId = "FACEBOOK";
			instance.TrackingDeviceId = 0;
			while (true)
			{
				int key = stream.ReadByte();
				switch(key)
				{
					case -1:
						return instance;
					// Key bytes: 8 is field 1 varint, 18 field 2 string, 26 field 3 message,
					// 32/40/48/56 fields 4 to 7 varint, 66 field 8 message.
					case 8:
						
						instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						
						// Replaces the preset default whenever field 2 is present.
						instance.DeviceId = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						
						
						// An existing credential object is merged into instead of replaced, so a
						// repeated field 3 or a reused instance combines values field by field.
						if (instance.ExistingCredentials == null)
						{
							instance.ExistingCredentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.ExistingCredentials);
						}
						continue;
					case 32:
						
						// The varint is read as 64 bits and cast to int, which keeps the low 32
						// bits; a negative int written as ten bytes reads back as the same
						// negative value.
						instance.UnusedSlot1 = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						
						instance.ClientTime = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						
						instance.UnusedSlot2 = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 56:
						
						instance.TrackingDeviceId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:
						
						
						// Same merge rule as the credentials: an existing XmlVersions is updated
						// in place.
						if (instance.XmlVersions == null)
						{
							instance.XmlVersions = Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.DeserializeLengthDelimited(stream, instance.XmlVersions);
						}
						continue;
					default:
						// ReadKey decodes a key longer than one byte; field 0 is rejected, and
						// SkipKey discards any other unknown field by its wire type.
						Key field = ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, field);
						continue;
				}
			}
		}

		public static AutoregisterRequest DeserializeLengthDelimited(Stream stream, AutoregisterRequest instance) {
			instance.DeviceId = "FACEBOOK";
			instance.TrackingDeviceId = 0;
			// The varint length prefix marks where this request ends, counted from the current
			// Position.
			long length = ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// Stopping exactly on the limit ends the message; going past it means a nested
				// read crossed the boundary.
				if (stream.Position >= limit)
					if (stream.Position == limit)
						return instance;
					else
						throw new ProtocolBufferException("Read past max limit");
				
				int key = stream.ReadByte();
				switch(key)
				{
					case -1:
						// End of stream before the limit means the input was cut short.
						throw new EndOfStreamException();
					case 8:
						
						instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						
						instance.DeviceId = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						
						
						if (instance.ExistingCredentials == null)
						{
							instance.ExistingCredentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.ExistingCredentials);
						}
						continue;
					case 32:
						
						instance.UnusedSlot1 = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						
						instance.ClientTime = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						
						instance.UnusedSlot2 = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 56:
						
						instance.TrackingDeviceId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:
						
						
						if (instance.XmlVersions == null)
						{
							instance.XmlVersions = Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.DeserializeLengthDelimited(stream, instance.XmlVersions);
						}
						continue;
					default:
						Key field = ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, field);
						continue;
				}
			}
		}

		public static AutoregisterRequest DeserializeLength(Stream stream, int length, AutoregisterRequest instance) {
			instance.DeviceId = "FACEBOOK";
			instance.TrackingDeviceId = 0;
			// Same loop as the length-delimited reader, with the caller giving the byte count.
			long limit = stream.Position + length;
			while (true)
			{
				if (stream.Position >= limit)
					if (stream.Position == limit)
						return instance;
					else
						throw new ProtocolBufferException("Read past max limit");
				
				int key = stream.ReadByte();
				switch(key)
				{
					case -1:
						throw new EndOfStreamException();
					case 8:
						
						instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
						continue;
					case 18:
						
						instance.DeviceId = ProtocolParser.ReadString(stream);
						continue;
					case 26:
						
						
						if (instance.ExistingCredentials == null)
						{
							instance.ExistingCredentials = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.ExistingCredentials);
						}
						continue;
					case 32:
						
						instance.UnusedSlot1 = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 40:
						
						instance.ClientTime = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 48:
						
						instance.UnusedSlot2 = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 56:
						
						instance.TrackingDeviceId = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 66:
						
						
						if (instance.XmlVersions == null)
						{
							instance.XmlVersions = Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.DeserializeLengthDelimited(stream, instance.XmlVersions);
						}
						continue;
					default:
						Key field = ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, field);
						continue;
				}
			}
		}
		#endregion


		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}

		#region Standard static Serialize methods

		public static void Serialize(Stream stream, AutoregisterRequest instance) {
			// Takes the shared scratch stream; both nested messages are staged in it in turn, and
			// it is pushed back at the end.
			var msField = ProtocolParser.Stack.Pop();

			stream.WriteByte(8);
			// Always written, so a zero ClientEnvironment still takes two bytes: 08 00.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClientEnvironment);
			
			// Left out when null, so a reader in this file fills in its preset string, not null.
			if (instance.DeviceId != null)
			{
				stream.WriteByte(18);
				ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.DeviceId));
			}
			if (instance.ExistingCredentials != null)
			{
				stream.WriteByte(26);
				// Cleared because the pooled stream may still hold a previous user's bytes.
				msField.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(msField, instance.ExistingCredentials);
				// The nested body is fully encoded before its length is known; for example a
				// 12-byte credential is written as 1A 0C followed by the 12 bytes.
				uint ExistingCredentialsLength = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, ExistingCredentialsLength);
				msField.WriteTo(stream);
			}
			stream.WriteByte(32);
			// Casting an int to ulong sign-extends: 1 is written as 20 01, while -1 becomes
			// 0xFFFFFFFFFFFFFFFF and takes ten varint bytes.
			ProtocolParser.WriteUInt64(stream, (ulong)instance.UnusedSlot1);
			
			stream.WriteByte(40);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClientTime);
			
			stream.WriteByte(48);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.UnusedSlot2);
			
			stream.WriteByte(56);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.TrackingDeviceId);
			
			if (instance.XmlVersions != null)
			{
				stream.WriteByte(66);
				// Same scratch stream as the credentials; clearing it first keeps their bytes out
				// of this message.
				msField.SetLength(0);
				Com.Elroria.Echaplatformserver.Protobuf.Xmlversions.XmlVersions.Serialize(msField, instance.XmlVersions);
				uint XmlVersionsLength = (uint)msField.Length;
				ProtocolParser.WriteUInt32(stream, XmlVersionsLength);
				msField.WriteTo(stream);
			}
			// Returns the scratch stream to ProtocolParser.Stack for other serializers to reuse.
			ProtocolParser.Stack.Push(msField);
		}


		public static byte[] SerializeToBytes(AutoregisterRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, AutoregisterRequest instance)
		{
			// Serialized to an array first so the varint length can come before the body.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		#endregion


	}
}
