/*
 * Converts a request message carrying only a request header between objects and protocol buffer
 * bytes. The stream and byte-array readers all feed one of three read loops. The loops differ only
 * in where they stop: at end of stream, at a varint length prefix read first, or at a length the
 * caller gives. Serialize writes the header as field 1. SerializeToBytes, ToBytes and
 * SerializeLengthDelimited build on Serialize.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Com.Elroria.Echaplatformserver.Protobuf.Pullgamestate
{
	public class PullGameStateRequest : IProtoBuf
	{
		
		
		public PullGameStateRequest()
		{
		}
		
		public RequestHeader Header { get; set; }
		
		/// <summary>
		/// Decodes into this object rather than a new one, so a header already present is merged
		/// with the decoded data; returns this.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return PullGameStateRequest.Deserialize(buffer, this);
		}
		
		public static PullGameStateRequest Deserialize(Stream stream)
		{
			PullGameStateRequest instance = new PullGameStateRequest();
			PullGameStateRequest.Deserialize(stream, instance);
			return instance;
		}
		
		public static PullGameStateRequest DeserializeLengthDelimited(Stream stream)
		{
			PullGameStateRequest instance = new PullGameStateRequest();
			PullGameStateRequest.DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static PullGameStateRequest DeserializeLength(Stream stream, int length)
		{
			PullGameStateRequest instance = new PullGameStateRequest();
			PullGameStateRequest.DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// An empty buffer is accepted and yields an instance whose Header is still null, which
		/// Serialize would then reject.
		/// </summary>
		public static PullGameStateRequest Deserialize(byte[] buffer)
		{
			PullGameStateRequest instance = new PullGameStateRequest();
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				PullGameStateRequest.Deserialize(ms, instance);
			}
			return instance;
		}
		
		public static PullGameStateRequest Deserialize(byte[] buffer, PullGameStateRequest instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				PullGameStateRequest.Deserialize(ms, instance);
			}
			return instance;
		}

		
		/// <summary>
		/// Reads until the stream reports its end, so the stream must hold exactly this one
		/// message; trailing data would be parsed as more fields.
		/// </summary>
		public static PullGameStateRequest Deserialize(Stream stream, PullGameStateRequest instance)
		{
			for (;;)
			{
				int b = stream.ReadByte();
				if (b == -1)
				{
					break;
				}
				switch (b)
				{
				// Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2. If field 1
				// appears twice, the second occurrence merges into the existing header instead of
				// replacing it.
				case 10:
					if (instance.Header == null)
					{
						instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				}
				// Any other tag, including keys longer than one byte, is decoded here and its
				// value skipped, so unknown fields are ignored; only field number 0 is rejected.
				Key key = ProtocolParser.ReadKey((byte)b, stream);
				uint field = key.Field;
				if (field == 0u)
				{
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			return instance;
		}
		
		/// <summary>
		/// The limit is the varint prefix plus the position just after it; a prefix of 7 that ends
		/// at position 3 gives a limit of 10. The stream must support reading Position.
		/// </summary>
		public static PullGameStateRequest DeserializeLengthDelimited(Stream stream, PullGameStateRequest instance)
		{
			long limit = (long)ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while (stream.Position < limit)
			{
				int b = stream.ReadByte();
				if (b == -1)
				{
					throw new EndOfStreamException();
				}
				switch (b)
				{
				case 10:
					if (instance.Header == null)
					{
						instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				}
				Key key = ProtocolParser.ReadKey((byte)b, stream);
				uint field = key.Field;
				if (field == 0u)
				{
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			// A nested value whose length runs past the limit leaves Position beyond it, and this
			// check turns that overrun into an error.
			if (stream.Position != limit)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}
		
		/// <summary>
		/// Same loop as DeserializeLengthDelimited, but the byte count comes from the caller
		/// instead of a prefix in the stream.
		/// </summary>
		public static PullGameStateRequest DeserializeLength(Stream stream, int length, PullGameStateRequest instance)
		{
			long limit = stream.Position + (long)length;
			while (stream.Position < limit)
			{
				int b = stream.ReadByte();
				if (b == -1)
				{
					throw new EndOfStreamException();
				}
				switch (b)
				{
				case 10:
					if (instance.Header == null)
					{
						instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				}
				Key key = ProtocolParser.ReadKey((byte)b, stream);
				uint field = key.Field;
				if (field == 0u)
				{
					throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
				}
				ProtocolParser.SkipKey(stream, key);
			}
			if (stream.Position != limit)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}

		
		public byte[] ToBytes()
		{
			return PullGameStateRequest.SerializeToBytes(this);
		}
		
		/// <summary>
		/// The header's length has to precede its bytes, so the header is first written to a
		/// scratch MemoryStream from the shared ProtocolParser.Stack pool. Then tag, varint length
		/// and contents are copied out; a 5-byte header becomes 10, 5 and those five bytes.
		/// </summary>
		public static void Serialize(Stream stream, PullGameStateRequest instance)
		{
			MemoryStream _stream = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
			{
				throw new ProtocolBufferException("Header is required by the proto specification.");
			}
			stream.WriteByte(10);
			// A pooled stream can still hold another caller's bytes, so it is emptied before use.
			_stream.SetLength(0L);
			RequestHeader.Serialize(_stream, instance.Header);
			uint length = (uint)_stream.Length;
			ProtocolParser.WriteUInt32(stream, length);
			_stream.WriteTo(stream);
			ProtocolParser.Stack.Push(_stream);
		}
		
		public static byte[] SerializeToBytes(PullGameStateRequest instance)
		{
			byte[] result;
			using (MemoryStream ms = new MemoryStream())
			{
				PullGameStateRequest.Serialize(ms, instance);
				result = ms.ToArray();
			}
			return result;
		}
		
		/// <summary>
		/// The message is built as an array first so its size is known for the varint prefix;
		/// DeserializeLengthDelimited reads this layout back.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, PullGameStateRequest instance)
		{
			byte[] bytes = PullGameStateRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
