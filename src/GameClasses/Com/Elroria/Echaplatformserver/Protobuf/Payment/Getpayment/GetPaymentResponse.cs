/*
 * Converts a response carrying a required response header and a list of payment records to and
 * from the protocol buffer wire format. Each deserializer fills a caller-supplied or fresh
 * instance, and they differ only in where the message ends: at the end of the stream, at a varint
 * length prefix read first, or at a length the caller gives. Nested header and payment messages
 * are parsed by their own length-delimited deserializers. Serialize writes each nested message
 * into a pooled MemoryStream first so it can put the byte count before the bytes.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Getpayment
{
	public class GetPaymentResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		/// <summary>
		/// Field 1 on the wire; Serialize refuses to write a message while this is null.
		/// </summary>
		public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }
		/// <summary>
		/// Field 2 on the wire, repeated; each element becomes its own length-delimited entry, in
		/// list order.
		/// </summary>
		public System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment> Payments { get; set; }

		/// <summary>
		/// Parses the buffer into this object rather than a new one, so values already set are
		/// merged with or added to, not replaced.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer)
		{
			return Deserialize (buffer, this);
		}

		public static GetPaymentResponse Deserialize (System.IO.Stream stream)
		{
			GetPaymentResponse instance = new GetPaymentResponse ();
			Deserialize (stream, instance);
			return instance;
		}

		public static GetPaymentResponse DeserializeLengthDelimited (System.IO.Stream stream)
		{
			GetPaymentResponse instance = new GetPaymentResponse ();
			DeserializeLengthDelimited (stream, instance);
			return instance;
		}

		public static GetPaymentResponse DeserializeLength (System.IO.Stream stream, int length)
		{
			GetPaymentResponse instance = new GetPaymentResponse ();
			DeserializeLength (stream, length, instance);
			return instance;
		}

		public static GetPaymentResponse Deserialize (byte[] buffer)
		{
			GetPaymentResponse instance = new GetPaymentResponse ();
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream (buffer)) {
				Deserialize (stream, instance);
			}
			return instance;
		}

		public static GetPaymentResponse Deserialize (byte[] buffer, GetPaymentResponse instance)
		{
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream (buffer)) {
				Deserialize (stream, instance);
			}
			return instance;
		}

		/// <summary>
		/// Reads key bytes until ReadByte returns -1, so the whole rest of the stream is taken as
		/// one message; use the length-based variants when more data follows.
		/// </summary>
		public static GetPaymentResponse Deserialize (System.IO.Stream stream, GetPaymentResponse instance)
		{
			// An existing list is kept, so deserializing twice into the same instance appends the
			// second set of payments after the first.
			if (instance.Payments == null) {
				instance.Payments = new System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment> ();
			}
			while (true) {
				int keyByte = stream.ReadByte ();
				if (keyByte == -1) {
					break;
				}
				switch (keyByte) {
				// Key 10 is field 1 with wire type 2 (1 << 3 | 2); a header that is already set is
				// merged with the new bytes instead of replaced.
				case 10:
					if (instance.Header == null) {
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream);
					} else {
						Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream, instance.Header);
					}
					continue;
				// Key 18 is field 2 with wire type 2 (2 << 3 | 2); every occurrence adds one
				// payment, which is how a repeated field arrives.
				case 18:
					instance.Payments.Add (Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment.DeserializeLengthDelimited (stream));
					continue;
				default: {
						// Any other key byte may begin a multi-byte varint key, so ReadKey is
						// given the byte already read and pulls the rest from the stream.
						SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
						uint field = key.Field;
						if (field == 0) {
							throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
						}
						// Fields this class does not know are read past and dropped, so newer
						// senders with extra fields still parse.
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
					}
					continue;
				}
			}
			return instance;
		}

		public static GetPaymentResponse DeserializeLengthDelimited (System.IO.Stream stream, GetPaymentResponse instance)
		{
			if (instance.Payments == null) {
				instance.Payments = new System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment> ();
			}
			// The varint prefix counts bytes after itself: a prefix of 5 read when Position then
			// equals 1 gives a limit of 6.
			long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32 (stream);
			limit += stream.Position;
			while (true) {
				// Landing exactly on the limit ends the message; going beyond it means a nested
				// field overran the stated length and the data is rejected.
				if (stream.Position >= limit) {
					if (stream.Position == limit) {
						break;
					} else {
						throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
					}
				}
				int keyByte = stream.ReadByte ();
				if (keyByte == -1) {
					// Unlike the plain Deserialize, running out of bytes before the limit is an
					// error, since the prefix promised more data.
					throw new System.IO.EndOfStreamException ();
				}
				switch (keyByte) {
				case 10:
					if (instance.Header == null) {
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream);
					} else {
						Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream, instance.Header);
					}
					continue;
				case 18:
					instance.Payments.Add (Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment.DeserializeLengthDelimited (stream));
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

		public static GetPaymentResponse DeserializeLength (System.IO.Stream stream, int length, GetPaymentResponse instance)
		{
			if (instance.Payments == null) {
				instance.Payments = new System.Collections.Generic.List<Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment> ();
			}
			// Same loop as the prefixed form, but the end is Position plus the caller's length;
			// Position must be readable on the stream.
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
						instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream);
					} else {
						Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream, instance.Header);
					}
					continue;
				case 18:
					instance.Payments.Add (Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment.DeserializeLengthDelimited (stream));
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

		public static void Serialize (System.IO.Stream stream, GetPaymentResponse instance)
		{
			// One scratch MemoryStream from the shared pool is reused for every nested message and
			// returned at the end.
			System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop ();
			if (instance.Header == null) {
				throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Header is required by the proto specification.");
			}
			// With a 4-byte header and two 2-byte payments the output is 10, 4, four header bytes,
			// then 18, 2, two bytes twice: 14 bytes in all.
			stream.WriteByte (10);
			msField.SetLength (0L);
			Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize (msField, instance.Header);
			uint headerLength = (uint)msField.Length;
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, headerLength);
			msField.WriteTo (stream);
			// A null or empty list writes no field 2 bytes at all, and both read back as an empty
			// list.
			if (instance.Payments != null) {
				foreach (Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment payment in instance.Payments) {
					stream.WriteByte (18);
					msField.SetLength (0L);
					Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.Payment.Serialize (msField, payment);
					uint paymentLength = (uint)msField.Length;
					SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, paymentLength);
					msField.WriteTo (stream);
				}
			}
			SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push (msField);
		}

		public static byte[] SerializeToBytes (GetPaymentResponse instance)
		{
			using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
				Serialize (ms, instance);
				return ms.ToArray ();
			}
		}

		public static void SerializeLengthDelimited (System.IO.Stream stream, GetPaymentResponse instance)
		{
			// Serializes to a whole array first because the length prefix must be known before any
			// message byte is written.
			byte[] data = SerializeToBytes (instance);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, (uint)data.Length);
			stream.Write (data, 0, data.Length);
		}
	}
}
