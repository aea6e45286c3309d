/*
 * Converts a response message, made of a response header and a game state, between objects and
 * protocol buffer bytes. Every byte-array and stream reader feeds one of three read loops. Each
 * loop dispatches field 1 to the header and field 2 to the game state, skips unknown fields, and
 * stops at end of stream, at a read varint length, or at a caller-given length. Serialize requires
 * both fields and writes them in field order. To produce each length prefix, it measures each
 * nested message in one pooled scratch stream.
 */
using Com.Elroria.Echaplatformserver.Protobuf.Common;
using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Com.Elroria.Echaplatformserver.Protobuf.Pullgamestate
{
	public class PullGameStateResponse : IProtoBuf
	{
		
		
		public PullGameStateResponse()
		{
		}
		
		public ResponseHeader Header { get; set; }
		
		/// <summary>
		/// Field 2. Serialize requires it, but a decoded message lacking field 2 leaves it null, so
		/// readers should check it.
		/// </summary>
		public GameState GameState { get; set; }
		
		/// <summary>
		/// Merges decoded data into this existing object and returns it, so fields already set are
		/// updated rather than replaced.
		/// </summary>
		public IProtoBuf ToObject(byte[] buffer)
		{
			return PullGameStateResponse.Deserialize(buffer, this);
		}
		
		public static PullGameStateResponse Deserialize(Stream stream)
		{
			PullGameStateResponse instance = new PullGameStateResponse();
			PullGameStateResponse.Deserialize(stream, instance);
			return instance;
		}
		
		public static PullGameStateResponse DeserializeLengthDelimited(Stream stream)
		{
			PullGameStateResponse instance = new PullGameStateResponse();
			PullGameStateResponse.DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static PullGameStateResponse DeserializeLength(Stream stream, int length)
		{
			PullGameStateResponse instance = new PullGameStateResponse();
			PullGameStateResponse.DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// An empty buffer decodes without error to an instance with both properties null.
		/// </summary>
		public static PullGameStateResponse Deserialize(byte[] buffer)
		{
			PullGameStateResponse instance = new PullGameStateResponse();
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				PullGameStateResponse.Deserialize(ms, instance);
			}
			return instance;
		}
		
		public static PullGameStateResponse Deserialize(byte[] buffer, PullGameStateResponse instance)
		{
			using (MemoryStream ms = new MemoryStream(buffer))
			{
				PullGameStateResponse.Deserialize(ms, instance);
			}
			return instance;
		}

		
		/// <summary>
		/// Fields may arrive in any order and either may be absent; the loop ends only when
		/// ReadByte returns -1, so the stream must contain nothing but this message.
		/// </summary>
		public static PullGameStateResponse Deserialize(Stream stream, PullGameStateResponse instance)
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
				// Tag 10 encodes field 1, wire type 2 (length-delimited); a repeated occurrence
				// merges into the header already decoded.
				case 10:
					if (instance.Header == null)
					{
						instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				// Tag 18 is (2 << 3) | 2, field 2 length-delimited. The nested reader consumes its
				// own length prefix.
				case 18:
					if (instance.GameState == null)
					{
						instance.GameState = GameState.DeserializeLengthDelimited(stream);
					}
					else
					{
						GameState.DeserializeLengthDelimited(stream, instance.GameState);
					}
					continue;
				}
				// Tags other than the two above reach here, including multi-byte keys. Field
				// number 0 cannot occur in valid data and aborts; any other unknown field is
				// skipped by its wire type.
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
		/// Reads a varint length, then stops once Position reaches prefix plus the position after
		/// it. For example, a 20-byte body starting at position 2 stops at 22.
		/// </summary>
		public static PullGameStateResponse DeserializeLengthDelimited(Stream stream, PullGameStateResponse instance)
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
						instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				case 18:
					if (instance.GameState == null)
					{
						instance.GameState = GameState.DeserializeLengthDelimited(stream);
					}
					else
					{
						GameState.DeserializeLengthDelimited(stream, instance.GameState);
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
			// Reached when a nested length carried reading past the declared end; the overrun is
			// reported rather than returned as a result.
			if (stream.Position != limit)
			{
				throw new ProtocolBufferException("Read past max limit");
			}
			return instance;
		}
		
		/// <summary>
		/// The caller supplies the body length here; otherwise this matches the prefixed reader.
		/// </summary>
		public static PullGameStateResponse DeserializeLength(Stream stream, int length, PullGameStateResponse instance)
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
						instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
					}
					else
					{
						ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
					}
					continue;
				case 18:
					if (instance.GameState == null)
					{
						instance.GameState = GameState.DeserializeLengthDelimited(stream);
					}
					else
					{
						GameState.DeserializeLengthDelimited(stream, instance.GameState);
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
			return PullGameStateResponse.SerializeToBytes(this);
		}
		
		/// <summary>
		/// Writes field 1 then field 2, each as tag, varint length and body. One pooled scratch
		/// stream measures both nested messages in turn. A header of 4 bytes and a state of 300
		/// bytes give 10, 4, header, 18, then the two-byte varint 0xAC 0x02, then the state.
		/// </summary>
		public static void Serialize(Stream stream, PullGameStateResponse instance)
		{
			MemoryStream _stream = ProtocolParser.Stack.Pop();
			if (instance.Header == null)
			{
				throw new ProtocolBufferException("Header is required by the proto specification.");
			}
			stream.WriteByte(10);
			_stream.SetLength(0L);
			ResponseHeader.Serialize(_stream, instance.Header);
			uint length = (uint)_stream.Length;
			ProtocolParser.WriteUInt32(stream, length);
			_stream.WriteTo(stream);
			// This check runs after the header has already been written, so a missing game state
			// leaves a partial message in the output stream when it throws.
			if (instance.GameState == null)
			{
				throw new ProtocolBufferException("GameState is required by the proto specification.");
			}
			stream.WriteByte(18);
			// The scratch stream still holds the header, so it is cleared before the game state is
			// measured.
			_stream.SetLength(0L);
			GameState.Serialize(_stream, instance.GameState);
			uint stateLength = (uint)_stream.Length;
			ProtocolParser.WriteUInt32(stream, stateLength);
			_stream.WriteTo(stream);
			// Hands the scratch stream back to the shared pool for the next Serialize.
			ProtocolParser.Stack.Push(_stream);
		}
		
		public static byte[] SerializeToBytes(PullGameStateResponse instance)
		{
			byte[] result;
			using (MemoryStream ms = new MemoryStream())
			{
				PullGameStateResponse.Serialize(ms, instance);
				result = ms.ToArray();
			}
			return result;
		}
		
		/// <summary>
		/// Serializes to an array first because the total size must be written as a varint before
		/// the body.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, PullGameStateResponse instance)
		{
			byte[] bytes = PullGameStateResponse.SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
		}
	}
}
