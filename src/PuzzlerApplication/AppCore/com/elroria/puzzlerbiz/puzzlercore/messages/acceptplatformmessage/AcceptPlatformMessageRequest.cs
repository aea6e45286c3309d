/*
 * Encodes and decodes a protocol buffers message that carries a request header (field 1) and a
 * repeated list of message identifiers (field 2), using the SilentOrbit ProtocolParser helpers.
 * Every Deserialize overload ends in one of three loops. They differ only in where they stop: at
 * the end of the stream, after a varint length prefix read first, or after a byte count the caller
 * gives. Each loop matches the one-byte tags 10 and 18 directly and reads and skips any other
 * field. Serialize writes each nested message through a scratch stream borrowed from
 * ProtocolParser.Stack and returns that stream afterwards.
 */
using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Acceptplatformmessage
{
	public class AcceptPlatformMessageRequest : IProtoBuf
	{
		/// <summary>
		/// Field 1 must be non-null before Serialize, which throws otherwise. Decoding into an
		/// existing instance merges into the current header instead of replacing it.
		/// </summary>
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header{ get; set; }

        /// <summary>
        /// Field 2 is repeated. Each decoded identifier is appended, so decoding into an instance
        /// that already holds items keeps the old ones.
        /// </summary>
        public List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier> PlatformMessageIds{ get; set; }

		/// <summary>
		/// Decodes into this instance rather than a new one, merging with any values already set.
		/// </summary>
		public IProtoBuf ToObject(byte[ ] buffer)
		{
			return Deserialize(buffer, this);
		}

		/// <summary>
		/// Read from stream until end of the stream
		/// </summary>
		public static AcceptPlatformMessageRequest Deserialize(Stream stream)
		{
			var instance = new AcceptPlatformMessageRequest();
			Deserialize(stream, instance);
			return instance;
		}

		public static AcceptPlatformMessageRequest DeserializeLengthDelimited(Stream stream)
		{
			var instance = new AcceptPlatformMessageRequest();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}

		public static AcceptPlatformMessageRequest DeserializeLength(Stream stream, int length)
		{
			var instance = new AcceptPlatformMessageRequest();
			DeserializeLength(stream, length, instance);
			return instance;
		}

		public static AcceptPlatformMessageRequest Deserialize(byte[ ] buffer)
		{
			var instance = new AcceptPlatformMessageRequest();
			// The buffer is read to its end, so it must hold exactly one message with no length
			// prefix.
			using (var ms = new MemoryStream(buffer))
			
				Deserialize(ms, instance);
			return instance;
		}

		public static AcceptPlatformMessageRequest Deserialize(byte[ ] buffer, AcceptPlatformMessageRequest instance)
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
		public static AcceptPlatformMessageRequest Deserialize(Stream stream, AcceptPlatformMessageRequest instance)
		{
			// The list is created up front so the tag-18 case can always Add. An empty message
			// therefore yields an empty list, not null.
			if (instance.PlatformMessageIds == null)
				instance.PlatformMessageIds = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier>();
			while (true)
			{
				// In this overload, -1 is the normal stop: the stream ended between fields.
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				switch (keyByte)
				{
					// Tag 10 is (1 << 3) | 2: field 1 with the length-delimited wire type.
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					// Tag 18 is (2 << 3) | 2. It gives one length-delimited identifier per
					// repeated entry.
					case 18:
						instance.PlatformMessageIds.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream));
						continue;
				}

				// Any other key, including a multi-byte one, is completed here from the byte
				// already consumed.
				var key = ProtocolParser.ReadKey((byte) keyByte, stream);
				var field = key.Field;
				if(field == 0)
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

				// The unrecognised field's value is skipped so the loop resumes at the next key.
				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}

		public static AcceptPlatformMessageRequest DeserializeLengthDelimited(Stream stream, AcceptPlatformMessageRequest instance)
		{
			if (instance.PlatformMessageIds == null)
				instance.PlatformMessageIds = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier>();
			// The varint prefix gives the body length, and adding the position after the prefix
			// makes it an absolute end. For example, a prefix of 5 that ends at position 3 gives a
			// limit of 8. The stream must support Position.
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (true)
			{
				// Stopping exactly on the limit ends the message; overshooting means a nested
				// field ran past the declared length.
				if (stream.Position >= limit)
				{
					if (stream.Position == limit)
						break;
					else
						throw new ProtocolBufferException("Read past max limit");
				}
				
				int keyByte = stream.ReadByte();
				// Unlike the unbounded overload, running out of bytes before the limit is an
				// error.
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				switch (keyByte)
				{
					case 10:
						if (instance.Header == null)
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						instance.PlatformMessageIds.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream));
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

		public static AcceptPlatformMessageRequest DeserializeLength(Stream stream, int length, AcceptPlatformMessageRequest instance)
		{
			if (instance.PlatformMessageIds == null)
				instance.PlatformMessageIds = new List<Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier>();
			// The caller supplies the body length, so no prefix is read.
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
							instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
						else
							Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
						continue;
					case 18:
						instance.PlatformMessageIds.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream));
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

		public static void Serialize(Stream stream, AcceptPlatformMessageRequest instance)
		{
			// The pooled scratch stream lets a nested message be measured before its length prefix
			// is written. It is pushed back at the end.
			var msField = ProtocolParser.Stack.Pop();

			if (instance.Header == null)
				throw new ProtocolBufferException("Header is required by the proto specification.");
			// Each nested field goes out as its tag, then a varint byte length, then the body
			// copied from the scratch stream.
			stream.WriteByte(10);
			// Truncating the pooled stream drops bytes left from earlier use.
			msField.SetLength(0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField, instance.Header);

			uint sizeHeader = (uint) msField.Length;
			ProtocolParser.WriteUInt32(stream, sizeHeader);
			msField.WriteTo (stream);
			// A null list writes nothing for field 2, the same as an empty list.
			if (instance.PlatformMessageIds != null)
			{
				foreach (var platformMessageIdsItem in instance.PlatformMessageIds)
				{
					stream.WriteByte(18);
					msField.SetLength(0);
					Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter.PuzzlerMessageIdentifier.Serialize(msField, platformMessageIdsItem);

					uint size = (uint) msField.Length;
					ProtocolParser.WriteUInt32(stream, size);
					msField.WriteTo (stream);
				}
			}
			ProtocolParser.Stack.Push( msField );
		}
			
		
		public static byte[ ] SerializeToBytes(AcceptPlatformMessageRequest instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}

		/// <summary>
		/// Writes a varint prefix of the serialized size before the body, matching what
		/// DeserializeLengthDelimited reads.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, AcceptPlatformMessageRequest instance)
		{
			var data = AcceptPlatformMessageRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint) data.Length);
			stream.Write(data, 0, data.Length);
		}
	}
}
