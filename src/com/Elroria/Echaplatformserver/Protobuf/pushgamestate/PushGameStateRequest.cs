/*
 * Converts a request that carries a request header and the caller's local game state between
 * objects and protocol buffer bytes. The byte-array and stream entry points all route into three
 * read loops. These stop at end of stream, after a varint-prefixed length, or after a given
 * length. Each loop sends field 1 to Header and field 2 to LocalGameState and skips anything else.
 * Serialize refuses to write unless both properties are set. It emits them as length-delimited
 * fields, using a pooled MemoryStream to learn each nested length first.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Com.Elroria.Echaplatformserver.Protobuf.Pushgamestate
{
	public class PushGameStateRequest : IProtoBuf
	{
		
		
		public PushGameStateRequest()
		{
		}
		
		public RequestHeader Header { get; set; }
		
		/// <summary>
		/// Field 2, the game state sent with the request; null after decoding if field 2 was
		/// absent, yet required by Serialize.
		/// </summary>
		public GameState LocalGameState { get; set; }
		
		/// <summary>
		/// Decodes into this instance itself, so a header or state set beforehand is merged with
		/// the incoming data; the same object is returned.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return PushGameStateRequest.Deserialize(buffer, this);
		}
		
		public static PushGameStateRequest Deserialize(Stream stream)
		{
			PushGameStateRequest instance = new PushGameStateRequest();
			PushGameStateRequest.Deserialize(stream, instance);
			return instance;
		}
		
		public static PushGameStateRequest DeserializeLengthDelimited(Stream stream)
		{
			PushGameStateRequest instance = new PushGameStateRequest();
			PushGameStateRequest.DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static PushGameStateRequest DeserializeLength(Stream stream, int length)
		{
			PushGameStateRequest instance = new PushGameStateRequest();
			PushGameStateRequest.DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// With an empty array, decoding succeeds and both properties remain null.
		/// </summary>
		public static PushGameStateRequest Deserialize(byte[] buffer)
		{
			PushGameStateRequest instance = new PushGameStateRequest();
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				PushGameStateRequest.Deserialize(ms, instance);
			}
			return instance;
		}
		
		public static PushGameStateRequest Deserialize(byte[] buffer, PushGameStateRequest instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				PushGameStateRequest.Deserialize(ms, instance);
			}
			return instance;
		}

		
		/// <summary>
		/// Has no length bound: parsing runs to the end of the stream, so it fits a buffer or
		/// stream holding exactly one message.
		/// </summary>
		public static PushGameStateRequest Deserialize(Stream stream, PushGameStateRequest instance)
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
				// Tag 10 is field 1 with wire type 2; if it occurs again, the later bytes merge
				// into the existing header.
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
				// Tag 18 is field 2 with wire type 2, (2 << 3) | 2; GameState reads its own length
				// prefix before its body.
				case 18:
					if (instance.LocalGameState == null)
					{
						instance.LocalGameState = GameState.DeserializeLengthDelimited(stream);
					}
					else
					{
						GameState.DeserializeLengthDelimited(stream, instance.LocalGameState);
					}
					continue;
				}
				// Single-byte tags 10 and 18 are handled above, so any other key, possibly longer
				// than one byte, is decoded here. Field 0 is treated as corruption; other fields
				// are skipped and their data dropped.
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
		/// The body length is read as a varint and added to the position after it; a prefix of 50
		/// ending at position 1 gives limit 51. Position must be readable on the stream.
		/// </summary>
		public static PushGameStateRequest DeserializeLengthDelimited(Stream stream, PushGameStateRequest instance)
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
				case 18:
					if (instance.LocalGameState == null)
					{
						instance.LocalGameState = GameState.DeserializeLengthDelimited(stream);
					}
					else
					{
						GameState.DeserializeLengthDelimited(stream, instance.LocalGameState);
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
			// Reading stops as soon as Position reaches the limit, so a larger Position means a
			// nested field overran the declared length, and that is an error.
			if (stream.Position != limit)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}
		
		/// <summary>
		/// Bounded by a length the caller gives instead of one read from the stream.
		/// </summary>
		public static PushGameStateRequest DeserializeLength(Stream stream, int length, PushGameStateRequest instance)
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
				case 18:
					if (instance.LocalGameState == null)
					{
						instance.LocalGameState = GameState.DeserializeLengthDelimited(stream);
					}
					else
					{
						GameState.DeserializeLengthDelimited(stream, instance.LocalGameState);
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
			return PushGameStateRequest.SerializeToBytes(this);
		}
		
		/// <summary>
		/// Field order is fixed: Header as 10, length, bytes, then LocalGameState as 18, length,
		/// bytes. Each nested message is written into a pooled scratch stream first because its
		/// varint length must be written ahead of it.
		/// </summary>
		public static void Serialize(Stream stream, PushGameStateRequest instance)
		{
			MemoryStream _stream = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
			{
				throw new ProtocolBufferException("Header is required by the proto specification.");
			}
			stream.WriteByte(10);
			// The pooled stream may hold leftover bytes, so it is emptied before measuring.
			_stream.SetLength(0L);
			RequestHeader.Serialize(_stream, instance.Header);
			uint length = (uint)_stream.Length;
			ProtocolParser.WriteUInt32(stream, length);
			_stream.WriteTo(stream);
			// The header is already written by this point, so a null state throws with a partial
			// message in the output stream.
			if (instance.LocalGameState == null)
			{
				throw new ProtocolBufferException("LocalGameState is required by the proto specification.");
			}
			stream.WriteByte(18);
			_stream.SetLength(0L);
			GameState.Serialize(_stream, instance.LocalGameState);
			uint stateLength = (uint)_stream.Length;
			ProtocolParser.WriteUInt32(stream, stateLength);
			_stream.WriteTo(stream);
			// Returns the scratch stream to the shared pool so later calls can reuse it.
			ProtocolParser.Stack.Push(_stream);
		}
		
		/// <summary>
		/// Serializes into a fresh MemoryStream and returns its bytes, without a length prefix.
		/// </summary>
		public static byte[] SerializeToBytes(PushGameStateRequest instance)
		{
			byte[] result;
			using (MemoryStream ms = new MemoryStream())
			{
				PushGameStateRequest.Serialize(ms, instance);
				result = ms.ToArray();
			}
			return result;
		}
		
		/// <summary>
		/// Builds the full array first so its length can be written as the varint prefix that
		/// DeserializeLengthDelimited expects.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, PushGameStateRequest instance)
		{
			byte[] bytes = PushGameStateRequest.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
