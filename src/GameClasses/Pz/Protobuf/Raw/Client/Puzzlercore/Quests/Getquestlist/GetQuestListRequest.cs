/*
 * Converts a request holding only an optional request header to and from the protocol buffer wire
 * format. The deserializers share one key loop and differ only in where they stop: at the end of
 * the stream, at a varint length prefix read first, or at a length the caller passes. The header
 * itself is parsed and written by its own length-delimited methods. Serialize buffers the header
 * in a pooled MemoryStream so its length can precede it, and SerializeLengthDelimited builds a
 * full byte array to learn the outer length.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist
{
	public class GetQuestListRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

		/// <summary>
		/// Merges the buffer into this instance: a header already present is updated, not swapped
		/// for a new object.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer)
		{
			return Deserialize (buffer, this);
		}

		public static GetQuestListRequest Deserialize (System.IO.Stream stream)
		{
			GetQuestListRequest instance = new GetQuestListRequest ();
			Deserialize (stream, instance);
			return instance;
		}

		public static GetQuestListRequest DeserializeLengthDelimited (System.IO.Stream stream)
		{
			GetQuestListRequest instance = new GetQuestListRequest ();
			DeserializeLengthDelimited (stream, instance);
			return instance;
		}

		public static GetQuestListRequest DeserializeLength (System.IO.Stream stream, int length)
		{
			GetQuestListRequest instance = new GetQuestListRequest ();
			DeserializeLength (stream, length, instance);
			return instance;
		}

		public static GetQuestListRequest Deserialize (byte[] buffer)
		{
			GetQuestListRequest instance = new GetQuestListRequest ();
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream (buffer)) {
				Deserialize (stream, instance);
			}
			return instance;
		}

		public static GetQuestListRequest Deserialize (byte[] buffer, GetQuestListRequest instance)
		{
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream (buffer)) {
				Deserialize (stream, instance);
			}
			return instance;
		}

		/// <summary>
		/// The message ends only when ReadByte returns -1, so the stream must hold nothing after
		/// this request.
		/// </summary>
		public static GetQuestListRequest Deserialize (System.IO.Stream stream, GetQuestListRequest instance)
		{
			while (true) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1) {
					break;
				}
				switch (keyByte) {
				// Key 10 is field 1, wire type 2 (length-delimited); it is the only field this
				// request reads.
				case 10:
					if (instance.Header == null) {
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream);
					} else {
						// A second header field in the same data is merged into the first one
						// rather than replacing it.
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream, instance.Header);
					}
					continue;
				default: {
						// Keys other than 10, including multi-byte ones for high field numbers,
						// are decoded here and their values skipped, so unknown fields are
						// tolerated.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						// Field number 0 cannot occur in valid data and signals a misaligned or
						// corrupt stream.
						if (field == 0) {
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						}
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
					}
					continue;
				}
			}
			return instance;
		}

		public static GetQuestListRequest DeserializeLengthDelimited (System.IO.Stream stream, GetQuestListRequest instance)
		{
			// The limit is absolute: a prefix of 7 read leaving Position at 12 makes the loop stop
			// at 19.
			long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32 (stream);
			limit += stream.Position;
			while (true) {
				// Stopping exactly at the limit is the normal end; a position past it means the
				// header overran the declared length.
				if (stream.Position >= limit) {
					if (stream.Position == limit) {
						break;
					} else {
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
					}
				}
				int keyByte = stream.ReadByte ();
				if (keyByte == -1) {
					// An end of stream before the limit is reached is treated as truncated data,
					// not as a normal end.
					throw new System.IO.EndOfStreamException ();
				}
				switch (keyByte) {
				case 10:
					if (instance.Header == null) {
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream);
					} else {
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream, instance.Header);
					}
					continue;
				default: {
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0) {
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						}
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
					}
					continue;
				}
			}
			return instance;
		}

		public static GetQuestListRequest DeserializeLength (System.IO.Stream stream, int length, GetQuestListRequest instance)
		{
			// The caller supplies the byte count here instead of a prefix in the stream.
			long limit = stream.Position + (long)length;
			while (true) {
				if (stream.Position >= limit) {
					if (stream.Position == limit) {
						break;
					} else {
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
					}
				}
				int keyByte = stream.ReadByte ();
				if (keyByte == -1) {
					throw new System.IO.EndOfStreamException ();
				}
				switch (keyByte) {
				case 10:
					if (instance.Header == null) {
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream);
					} else {
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream, instance.Header);
					}
					continue;
				default: {
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0) {
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						}
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
					}
					continue;
				}
			}
			return instance;
		}

		public byte[] ToBytes ()
		{
			return SerializeToBytes (this);
		}

		public static void Serialize (System.IO.Stream stream, GetQuestListRequest instance)
		{
			// The pooled scratch stream is cleared with SetLength(0) before use and pushed back
			// after, so it holds no data between calls.
			System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop ();
			// The header is optional here: a request without one serializes to zero bytes and
			// reads back with Header still null.
			if (instance.Header != null) {
				stream.WriteByte (10);
				msField.SetLength (0L);
				Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize (msField, instance.Header);
				uint headerLength = (uint)msField.Length;
				SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, headerLength);
				msField.WriteTo (stream);
			}
			SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push (msField);
		}

		public static byte[] SerializeToBytes (GetQuestListRequest instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
				Serialize (ms, instance);
				return ms.ToArray ();
			}
		}

		public static void SerializeLengthDelimited (System.IO.Stream stream, GetQuestListRequest instance)
		{
			// Output is the varint byte count followed by the message, the form
			// DeserializeLengthDelimited expects.
			byte[] data = SerializeToBytes (instance);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, (uint)data.Length);
			stream.Write (data, 0, data.Length);
		}
	}
}
