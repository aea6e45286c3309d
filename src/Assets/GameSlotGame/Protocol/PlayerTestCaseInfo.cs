/*
 * Encodes and decodes a request that carries a header message and a scenario name string, in
 * Protocol Buffers wire format. The header is stored as a length-prefixed nested message, which is
 * read through RequestHeader.DeserializeLengthDelimited and written through
 * RequestHeader.Serialize into a pooled scratch stream. The three read overloads differ only in
 * where the message ends: at the end of the stream, after a varint prefix, or after a length the
 * caller supplies. Each of them merges into an existing instance.
 */
using System.IO;
using System.Collections.Generic;
using SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Splitrun.Playertestcaseinfo
{
	/// <summary>
	/// Field 1 is the header (tag 10) and field 2 is the scenario name (tag 18). Both use the
	/// length-delimited wire type.
	/// </summary>
	public class PlayerTestCaseInfoRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		public PlayerTestCaseInfoRequest ()
		{
		}

		public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header {
			get;
			set;
		}

		public string TestScenarioName {
			get;
			set;
		}

		/// <summary>
		/// Merges the buffer into this instance. If a header is already set, it is updated in
		/// place.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer)
		{
			return Deserialize (buffer, this);
		}

		public static PlayerTestCaseInfoRequest Deserialize (Stream stream)
		{
			PlayerTestCaseInfoRequest instance = new PlayerTestCaseInfoRequest ();
			Deserialize (stream, instance);
			return instance;
		}

		public static PlayerTestCaseInfoRequest DeserializeLengthDelimited (Stream stream)
		{
			PlayerTestCaseInfoRequest instance = new PlayerTestCaseInfoRequest ();
			DeserializeLengthDelimited (stream, instance);
			return instance;
		}

		public static PlayerTestCaseInfoRequest DeserializeLength (Stream stream, int length)
		{
			PlayerTestCaseInfoRequest instance = new PlayerTestCaseInfoRequest ();
			DeserializeLength (stream, length, instance);
			return instance;
		}

		public static PlayerTestCaseInfoRequest Deserialize (byte[] buffer)
		{
			PlayerTestCaseInfoRequest instance = new PlayerTestCaseInfoRequest ();
			using (var ms = new MemoryStream (buffer))
				Deserialize (ms, instance);
			return instance;
		}

		public static PlayerTestCaseInfoRequest Deserialize (byte[] buffer, PlayerTestCaseInfoRequest instance)
		{
			using (var ms = new MemoryStream (buffer))
				Deserialize (ms, instance);
			return instance;
		}

		/// <summary>
		/// Reading does not enforce that the header and name are present. An empty stream yields an
		/// instance whose Header and TestScenarioName are both null, and Serialize would then
		/// refuse to write that instance.
		/// </summary>
		public static PlayerTestCaseInfoRequest Deserialize (Stream stream, PlayerTestCaseInfoRequest instance)
		{
			while (true) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					break;
				
				switch (keyByte) {
				
				case 10:
					// When Header is already set, its fields are updated in place, so other code
					// holding that header object sees the change.
					if (instance.Header == null)
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream);
					else
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream, instance.Header);
					continue;
				case 18:
					// The name is decoded as UTF-8 from a length-prefixed byte run. A repeated
					// field 2 keeps only the last value.
					instance.TestScenarioName = ProtocolParser.ReadString (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			return instance;
		}

		public static PlayerTestCaseInfoRequest DeserializeLengthDelimited (Stream stream, PlayerTestCaseInfoRequest instance)
		{
			// The varint byte count is added to the current Position to get an absolute end
			// offset, so the stream must report Position.
			long length = (long)ProtocolParser.ReadUInt32 (stream);
			length += stream.Position;
			while (stream.Position < length) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					throw new EndOfStreamException ();
				switch (keyByte) {
				
				case 10:
					if (instance.Header == null)
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream);
					else
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream, instance.Header);
					continue;
				case 18:
					instance.TestScenarioName = ProtocolParser.ReadString (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			// If a field overran the declared end, Position lies past it and the message is
			// rejected.
			if (stream.Position != length)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
			return instance;
		}

		public static PlayerTestCaseInfoRequest DeserializeLength (Stream stream, int length, PlayerTestCaseInfoRequest instance)
		{
			// The end offset is relative to the stream's position when the call is made. A length
			// of 0 returns the instance unchanged.
			long endPosition = stream.Position + length;
			while (stream.Position < endPosition) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1)
					throw new EndOfStreamException ();
				switch (keyByte) {
				
				case 10:
					if (instance.Header == null)
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream);
					else
						Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited (stream, instance.Header);
					continue;
				case 18:
					instance.TestScenarioName = ProtocolParser.ReadString (stream);
					continue;
				
				default:
					{
						SilentOrbit.ProtocolBuffers.Key key = ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0u)
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						
						ProtocolParser.SkipKey (stream, key);
						continue;
					}
				}
			}
			if (stream.Position != endPosition)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
			return instance;
		}

		//-------------------
		//normal serializer
		public byte[] ToBytes ()
		{
			return SerializeToBytes (this);
		}

		public static void Serialize (Stream stream, PlayerTestCaseInfoRequest instance)
		{
			// The scratch stream is popped here, and inside RequestHeader.Serialize a separate
			// scratch stream is popped, so the two buffers stay distinct.
			MemoryStream msField = ProtocolParser.Stack.Pop ();

			//Header Field Header 1 required
			if (instance.Header == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Header is required by the proto specification.");
			stream.WriteByte (10);
			// Clears bytes left behind by earlier users of the pooled stream before the header is
			// written into it.
			msField.SetLength (0);
			Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize (msField, instance.Header);
			uint msfieldLength1 = (uint)msField.Length;
			// The header's byte count, measured in the scratch buffer, is written as a varint
			// ahead of the copied header bytes.
			ProtocolParser.WriteUInt32 (stream, msfieldLength1);
			msField.WriteTo (stream);

			//TestScenarioName Field TestScenarioName 2 required
			if (instance.TestScenarioName == null)
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("TestScenarioName is required by the proto specification.");
			stream.WriteByte (18);
			// An empty name is allowed and is encoded as 12 00. Only null is rejected above.
			ProtocolParser.WriteBytes (stream, global::System.Text.Encoding.UTF8.GetBytes (instance.TestScenarioName));

			// Returns the scratch stream to the shared pool for later reuse.
			ProtocolParser.Stack.Push (msField);
		}

		public static byte[] SerializeToBytes (PlayerTestCaseInfoRequest instance)
		{
			using (var ms = new MemoryStream ()) {
				Serialize (ms, instance);
				return ms.ToArray ();
			}
		}

		public static void SerializeLengthDelimited (Stream stream, PlayerTestCaseInfoRequest instance)
		{
			// The full message is serialized first so that its exact length can be written as a
			// varint before the payload.
			byte[] data = SerializeToBytes (instance);
			ProtocolParser.WriteUInt32 (stream, (uint)data.Length);
			stream.Write (data, 0, data.Length);
		}
	}
}
