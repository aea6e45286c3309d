/*
 * Converts a response to and from protocol buffer wire format: a nested header at field 1
 * (length-delimited), an enum error code at field 2 and a bool at field 3. Each read loop first
 * resets customError to BUFFER_SLOT_1. It then reads keys until end of stream or the length limit,
 * merging a repeated header into the existing one and skipping unknown fields. Serialize rejects a
 * null Header. It writes the header through a scratch stream taken from ProtocolParser.Stack so
 * its length can come first, then writes the two scalar fields.
 */
using SilentOrbit.ProtocolBuffers;
using System.IO;
using System.Collections.Generic;

namespace Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck {
	public class ApprovalCheckResponse : SilentOrbit.ProtocolBuffers.IProtoBuf {
		/// <summary>
		/// Members are numbered 3 to 9 with no 0, so default(CustomError) on a fresh instance is an
		/// unnamed 0; each read loop replaces it with BUFFER_SLOT_1.
		/// </summary>
		public enum CustomError
		{
			BUFFER_SLOT_1 = 3,
			BUFFER_SLOT_2 = 4,
			BUFFER_SLOT_3 = 5,
			BUFFER_SLOT_4 = 6,
			BUFFER_SLOT_5 = 7,
			BUFFER_SLOT_6 = 8,
			BUFFER_SLOT_7 = 9
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }
		public ApprovalCheckResponse.CustomError customError { get; set; }
		public bool UseApprovalServer { get; set; }

		/// <summary>
		/// Fills this instance instead of a new one and returns this, so fields not in the buffer
		/// keep their values, apart from customError, which is always reset.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}

		#region Standard static Serialize methods

		public static ApprovalCheckResponse Deserialize(Stream stream) {
			var instance = new ApprovalCheckResponse();
			ApprovalCheckResponse.Deserialize(stream, instance);
			return instance;
		}

		public static ApprovalCheckResponse DeserializeLengthDelimited(Stream stream) {
			var instance = new ApprovalCheckResponse();
			ApprovalCheckResponse.DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static ApprovalCheckResponse DeserializeLength(Stream stream, int length) {
			var instance = new ApprovalCheckResponse();
			ApprovalCheckResponse.DeserializeLength(stream, length, instance);
			return instance;
		}

		public static ApprovalCheckResponse Deserialize(byte[] buffer) {
			var instance = new ApprovalCheckResponse();
			using(var ms = new MemoryStream(buffer))
				ApprovalCheckResponse.Deserialize(ms, instance);
			return instance;
		}

		public static ApprovalCheckResponse Deserialize(byte[] buffer, ApprovalCheckResponse instance) {
			using(var ms = new MemoryStream(buffer))
				ApprovalCheckResponse.Deserialize(ms, instance);
			return instance;
		}

		public static ApprovalCheckResponse Deserialize(Stream stream, ApprovalCheckResponse instance) {
			// Set before reading so a message without field 2 gives BUFFER_SLOT_1 (3) instead of
			// 0; this also overwrites any error the instance held before.
			instance.customError = global::Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck.ApprovalCheckResponse.CustomError.BUFFER_SLOT_1;
			while (true)
			{
				int key = stream.ReadByte();
				switch(key)
				{
					case -1:
						return instance;
					// Key 10 is field 1 with wire type 2, a length-prefixed sub-message.
					case 10:
						
						
						// An existing header, from an earlier occurrence or a reused instance, is
						// merged into instead of replaced, so later values overwrite it field by
						// field.
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						}
						continue;
					case 16:
						
						// Read as a 64-bit varint and cast, so codes outside 3 to 9 are kept as
						// plain numbers.
						instance.customError = (global::Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck.ApprovalCheckResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					// Key 24 is field 3 as a varint, read by ReadBool as true or false.
					case 24:
						
						instance.UseApprovalServer = ProtocolParser.ReadBool(stream);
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

		public static ApprovalCheckResponse DeserializeLengthDelimited(Stream stream, ApprovalCheckResponse instance) {
			instance.customError = global::Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck.ApprovalCheckResponse.CustomError.BUFFER_SLOT_1;
			// The varint length prefix sets where this response ends, counted from the current
			// Position.
			long length = ProtocolParser.ReadUInt32(stream);
			long limit = stream.Position + length;
			while (true)
			{
				// Landing exactly on the limit ends the message; going past it means a field
				// overran the boundary and the input is rejected.
				if (stream.Position >= limit)
					if (stream.Position == limit)
						return instance;
					else
						throw new ProtocolBufferException("Read past max limit");
				
				int key = stream.ReadByte();
				switch(key)
				{
					case -1:
						// End of stream before the limit means the data was truncated.
						throw new EndOfStreamException();
					case 10:
						
						
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						}
						continue;
					case 16:
						
						instance.customError = (global::Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck.ApprovalCheckResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						
						instance.UseApprovalServer = ProtocolParser.ReadBool(stream);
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

		public static ApprovalCheckResponse DeserializeLength(Stream stream, int length, ApprovalCheckResponse instance) {
			instance.customError = global::Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck.ApprovalCheckResponse.CustomError.BUFFER_SLOT_1;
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
					case 10:
						
						
						if (instance.Header == null)
						{
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
						}
						else
						{
							Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
						}
						continue;
					case 16:
						
						instance.customError = (global::Com.Elroria.Echaplatformserver.Protobuf.Approvalcheck.ApprovalCheckResponse.CustomError)ProtocolParser.ReadUInt64(stream);
						continue;
					case 24:
						
						instance.UseApprovalServer = ProtocolParser.ReadBool(stream);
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

		public static void Serialize(Stream stream, ApprovalCheckResponse instance) {
			// Takes the shared scratch stream from ProtocolParser.Stack; it holds the header body
			// until its length is known.
			var msField = ProtocolParser.Stack.Pop();

			// Checked before any byte is written, so a null header leaves the output stream
			// unchanged.
			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			stream.WriteByte(10);
			// Cleared because the pooled stream may still hold bytes from its previous user.
			msField.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
			// For example, a header that serializes to 5 bytes is written as 0A 05 followed by
			// those 5 bytes.
			uint HeaderLength = (uint)msField.Length;
			ProtocolParser.WriteUInt32(stream, HeaderLength);
			msField.WriteTo(stream);
			
			// customError and UseApprovalServer are always written, even at their default values.
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
			
			stream.WriteByte(24);
			ProtocolParser.WriteBool(stream, instance.UseApprovalServer);
			
			ProtocolParser.Stack.Push(msField);
		}


		public static byte[] SerializeToBytes(ApprovalCheckResponse instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		public static void SerializeLengthDelimited(Stream stream, ApprovalCheckResponse instance)
		{
			// Serialized to an array first so the body length can be written as a varint prefix
			// before it.
			var data = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)data.Length);
			stream.Write(data, 0, data.Length);
		}
		#endregion


	}
}
