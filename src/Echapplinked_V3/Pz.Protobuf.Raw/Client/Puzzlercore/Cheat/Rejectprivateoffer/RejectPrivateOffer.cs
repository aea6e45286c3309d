/*
 * Encodes and decodes two protocol buffer messages with the SilentOrbit runtime: a request holding
 * a RequestHeader and an integer offer id, and a response holding only a ResponseHeader. Each type
 * can read a whole stream or byte array, a varint length prefix, or a known byte count. Every
 * reading path ends in ReadField, which dispatches on the key byte and skips unknown fields.
 * Serialization writes fields in field-number order and nests the header through a pooled scratch
 * MemoryStream, so that its length can be written before its bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.IO;
using SilentOrbit.ProtocolBuffers;
using RequestHeader = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader;
using ResponseHeader = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Rejectprivateoffer {

  /// <summary>
  /// Field 1 is the embedded header and field 2 the offer id; the key bytes below are (field
  /// &lt;&lt; 3) | wire type, so 10 = (1 &lt;&lt; 3) | 2 for a length-delimited message and 16 = (2
  /// &lt;&lt; 3) | 0 for a varint.
  /// </summary>
  public class RejectPrivateOfferRequest : IProtoBuf {

    public RequestHeader Header { get; set; }

    /// <summary>
    /// Not nullable, so Serialize always writes it, even when zero, and it stays 0 after decoding
    /// input that lacks field 2.
    /// </summary>
    public int OfferId { get; set; }

    /// <summary>
    /// Decodes into this existing object rather than a new one, so fields absent from buffer keep
    /// their current values and a present header is merged into the current Header.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static RejectPrivateOfferRequest Deserialize(Stream stream) {
      var instance = new RejectPrivateOfferRequest();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message, as SerializeLengthDelimited writes, and
    /// stops exactly at the end of that count, leaving any following data unread.
    /// </summary>
    public static RejectPrivateOfferRequest DeserializeLengthDelimited(Stream stream) {
      var instance = new RejectPrivateOfferRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static RejectPrivateOfferRequest DeserializeLength(Stream stream, int length) {
      var instance = new RejectPrivateOfferRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static RejectPrivateOfferRequest Deserialize(byte[] buffer) {
      var instance = new RejectPrivateOfferRequest();
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static RejectPrivateOfferRequest Deserialize(byte[] buffer, RejectPrivateOfferRequest instance) {
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    /// <summary>
    /// Reads until ReadByte returns -1, so the message must fill the rest of the stream; trailing
    /// bytes would be parsed as further fields.
    /// </summary>
    public static RejectPrivateOfferRequest Deserialize(Stream stream, RejectPrivateOfferRequest instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        ReadField(stream, keyByte, instance);
      }
      return instance;
    }

    public static RejectPrivateOfferRequest DeserializeLengthDelimited(Stream stream, RejectPrivateOfferRequest instance) {
      long limit = ProtocolParser.ReadUInt32(stream);
      // For a prefix of 5 with the stream at position 3 once the prefix is read, limit becomes 8,
      // the absolute end of the message.
      limit += stream.Position;
      return ReadUntil(stream, limit, instance);
    }

    public static RejectPrivateOfferRequest DeserializeLength(Stream stream, int length, RejectPrivateOfferRequest instance) {
      long limit = stream.Position + length;
      return ReadUntil(stream, limit, instance);
    }

    /// <summary>
    /// Shared bounded loop for both length-aware entry points; it relies on stream.Position, so the
    /// stream must support it.
    /// </summary>
    private static RejectPrivateOfferRequest ReadUntil(Stream stream, long limit, RejectPrivateOfferRequest instance) {
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        ReadField(stream, keyByte, instance);
      }
      // Leaving the loop past the limit means the last field crossed the boundary, so the length
      // prefix and the field data disagree.
      if (stream.Position != limit) {
        throw new ProtocolBufferException("Read past max limit");
      }
      return instance;
    }

    /// <summary>
    /// Known keys are matched as one raw byte, which works because fields 1 to 15 fit in a single
    /// key byte; anything else goes to the generic key reader.
    /// </summary>
    private static void ReadField(Stream stream, int keyByte, RejectPrivateOfferRequest instance) {
      switch (keyByte) {
        case 10:
          if (instance.Header == null) {
            instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
          } else {
            RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
          }
          return;
        case 16:
          // The varint is read as 64 bits and truncated to int: an OfferId of -1 is written as the
          // 10-byte varint of 0xFFFFFFFFFFFFFFFF, and this cast turns it back into -1.
          instance.OfferId = (int)ProtocolParser.ReadUInt64(stream);
          return;
      }
      // ReadKey continues from the already consumed keyByte and reads more bytes for a multi-byte
      // key, so an unknown field is skipped by its wire type.
      Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
      // Field number 0 is never valid in protobuf, so it marks a misaligned or corrupt stream
      // rather than an unknown field.
      if (key.Field == 0) {
        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
      }
      ProtocolParser.SkipKey(stream, key);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    public static void Serialize(Stream stream, RejectPrivateOfferRequest instance) {
      // The header is first encoded into a pooled scratch stream to measure its length, which must
      // precede its bytes; the stream is pushed back at the end of the method.
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      if (instance.Header != null) {
        stream.WriteByte(10);
        // A pooled stream may still hold bytes from an earlier use, so it is emptied before
        // encoding.
        scratch.SetLength(0L);
        RequestHeader.Serialize(scratch, instance.Header);
        ProtocolParser.WriteUInt32(stream, (uint)scratch.Length);
        scratch.WriteTo(stream);
      }
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.OfferId);
      ProtocolParser.Stack.Push(scratch);
    }

    public static byte[] SerializeToBytes(RejectPrivateOfferRequest instance) {
      using (var memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// Encodes to a temporary array first because the varint length prefix must be known before any
    /// message bytes are written.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, RejectPrivateOfferRequest instance) {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }

  public class RejectPrivateOfferResponse : IProtoBuf {

    public ResponseHeader Header { get; set; }

    public IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static RejectPrivateOfferResponse Deserialize(Stream stream) {
      var instance = new RejectPrivateOfferResponse();
      Deserialize(stream, instance);
      return instance;
    }

    public static RejectPrivateOfferResponse DeserializeLengthDelimited(Stream stream) {
      var instance = new RejectPrivateOfferResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static RejectPrivateOfferResponse DeserializeLength(Stream stream, int length) {
      var instance = new RejectPrivateOfferResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static RejectPrivateOfferResponse Deserialize(byte[] buffer) {
      var instance = new RejectPrivateOfferResponse();
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static RejectPrivateOfferResponse Deserialize(byte[] buffer, RejectPrivateOfferResponse instance) {
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static RejectPrivateOfferResponse Deserialize(Stream stream, RejectPrivateOfferResponse instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        ReadField(stream, keyByte, instance);
      }
      return instance;
    }

    public static RejectPrivateOfferResponse DeserializeLengthDelimited(Stream stream, RejectPrivateOfferResponse instance) {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      return ReadUntil(stream, limit, instance);
    }

    public static RejectPrivateOfferResponse DeserializeLength(Stream stream, int length, RejectPrivateOfferResponse instance) {
      long limit = stream.Position + length;
      return ReadUntil(stream, limit, instance);
    }

    private static RejectPrivateOfferResponse ReadUntil(Stream stream, long limit, RejectPrivateOfferResponse instance) {
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        ReadField(stream, keyByte, instance);
      }
      if (stream.Position != limit) {
        throw new ProtocolBufferException("Read past max limit");
      }
      return instance;
    }

    private static void ReadField(Stream stream, int keyByte, RejectPrivateOfferResponse instance) {
      // Only key byte 10 is recognised here; every other key, including a field 2 as the request
      // would send it, is skipped as unknown.
      if (keyByte == 10) {
        if (instance.Header == null) {
          instance.Header = ResponseHeader.DeserializeLengthDelimited(stream);
        } else {
          ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
        }
        return;
      }
      Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
      if (key.Field == 0) {
        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
      }
      ProtocolParser.SkipKey(stream, key);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    public static void Serialize(Stream stream, RejectPrivateOfferResponse instance) {
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      // With no header nothing is written, so a default response encodes to an empty array and
      // decodes back to one whose Header is null.
      if (instance.Header != null) {
        stream.WriteByte(10);
        scratch.SetLength(0L);
        ResponseHeader.Serialize(scratch, instance.Header);
        ProtocolParser.WriteUInt32(stream, (uint)scratch.Length);
        scratch.WriteTo(stream);
      }
      ProtocolParser.Stack.Push(scratch);
    }

    public static byte[] SerializeToBytes(RejectPrivateOfferResponse instance) {
      using (var memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    public static void SerializeLengthDelimited(Stream stream, RejectPrivateOfferResponse instance) {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}

#endregion Designer generated code
