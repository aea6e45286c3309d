/*
 * Converts a two-field message to and from the protocol buffer wire format: a uint at field 1 and
 * an enum at field 2, both as varints. Every static Deserialize overload ends in one of three read
 * loops. Each loop reads key bytes, assigns the known fields and skips unknown ones. The unbounded
 * loop stops at end of stream, one at a length prefix's limit and one at a limit the caller gives.
 * Serialize always writes both fields. SerializeToBytes and SerializeLengthDelimited build on
 * Serialize, and the instance methods ToObject and ToBytes call the static ones.
 */
using SilentOrbit.ProtocolBuffers;
using System.IO;
using System.Collections.Generic;

namespace Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck {
	public class ApprovalCheckRequest : SilentOrbit.ProtocolBuffers.IProtoBuf {

		public uint CurrentVersion { get; set; }
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment ClientEnvironment { get; set; }

		/// <summary>
		/// Fills this instance instead of a new one, so any field missing from the buffer keeps its
		/// current value; returns this.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}

		#region Standard static Serialize methods

		public static ApprovalCheckRequest Deserialize(Stream stream) {
			var instance = new ApprovalCheckRequest();
			ApprovalCheckRequest.Deserialize(stream, instance);
			return instance;
		}

		public static ApprovalCheckRequest DeserializeLengthDelimited(Stream stream) {
			var instance = new ApprovalCheckRequest();
			ApprovalCheckRequest.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ApprovalCheckRequest DeserializeLength(Stream stream, int length) {
			var instance = new ApprovalCheckRequest();
			ApprovalCheckRequest.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ApprovalCheckRequest Deserialize(byte[] buffer) {
			var instance = new ApprovalCheckRequest();
			using(var ms = new MemoryStream(buffer))
				ApprovalCheckRequest.Deserialize(ms, instance);
			return instance;
		}

		public static ApprovalCheckRequest Deserialize(byte[] buffer, ApprovalCheckRequest instance) {
			using(var ms = new MemoryStream(buffer))
				ApprovalCheckRequest.Deserialize(ms, instance);
			return instance;
		}

		public static ApprovalCheckRequest Deserialize(Stream stream, ApprovalCheckRequest instance) {
			while (true)
			{
				// A single-byte key holds field numbers 1 to 15: 8 is field 1 with wire type 0
				// (varint) and 16 is field 2 varint; longer keys fall to the default branch.
				int key = stream.ReadByte();
				switch(key)
				{
					// ReadByte gives -1 only at end of stream, which is the normal end of an
					// unbounded message.
					case -1:
						return instance;
					case 8:
						
						instance.CurrentVersion = ProtocolParser.ReadUInt32(stream);
						continue;
					case 16:
						
						// The enum is read as a 64-bit varint and cast directly, so a number with
						// no named member is stored unchanged.
						instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
						continue;
					default:
						// ReadKey finishes decoding a multi-byte varint key that starts with this
						// byte; field 0 is never valid, and SkipKey discards any other unknown
						// field's value according to its wire type.
						Key field = ProtocolParser.ReadKey((byte)key, stream);
						if (field.Field == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, field);
						continue;
				}
			}
		}

		public static ApprovalCheckRequest DeserializeLengthDelimited(Stream stream, ApprovalCheckRequest instance) {
			// The varint length prefix marks where this message ends inside a larger stream,
			// measured from the current Position.
			long length = ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// Stopping exactly on the limit ends the message; being past it means a field
				// value ran over the boundary.
				if (stream.Position >= limit)
					if (stream.Position == limit)
						return instance;
					else
						throw new ProtocolBufferException("Read past max limit");
				
				int key = stream.ReadByte();
				switch(key)
				{
					case -1:
						// End of stream before the limit means the input was truncated.
						throw new EndOfStreamException();
					case 8:
						
						instance.CurrentVersion = ProtocolParser.ReadUInt32(stream);
						continue;
					case 16:
						
						instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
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

		public static ApprovalCheckRequest DeserializeLength(Stream stream, int length, ApprovalCheckRequest instance) {
			// Same loop as the length-delimited reader, but the caller supplies the byte count
			// instead of a prefix.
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
						
						instance.CurrentVersion = ProtocolParser.ReadUInt32(stream);
						continue;
					case 16:
						
						instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment)ProtocolParser.ReadUInt64(stream);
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

		public static void Serialize(Stream stream, ApprovalCheckRequest instance) {
			// Takes a scratch MemoryStream from the shared ProtocolParser.Stack and pushes it back
			// at the end; this message has no nested fields, so nothing is written into it.
			var msField = ProtocolParser.Stack.Pop();

			// Both fields are written even when zero; for example CurrentVersion 300 and
			// ClientEnvironment 0 give the bytes 08 AC 02 10 00.
			stream.WriteByte(8);
			ProtocolParser.WriteUInt32(stream, instance.CurrentVersion);
			
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.ClientEnvironment);
			
			ProtocolParser.Stack.Push(msField);
		}


		public static byte[] SerializeToBytes(ApprovalCheckRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, ApprovalCheckRequest instance)
		{
			// The whole message is serialized first because its byte count has to be written as a
			// varint before the body.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		#endregion


	}
}
