/*
 * Converts a request carrying a header and a 64-bit amount, and a response carrying only a header,
 * between object form and the protocol buffer wire format using the ProtocolParser helpers. For
 * each message, the stream and byte-array overloads lead into three readers that stop at end of
 * stream, at a varint length prefix, or at a length the caller gives. Each reader dispatches on
 * the key byte and skips unknown fields. Serialization writes the header through a scratch stream
 * taken from ProtocolParser.Stack and put back afterwards, so the header's length can be written
 * ahead of its bytes. On the wire, request and response differ only in the header type and the
 * extra amount field.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Setltv {

  /// <summary>
  /// Field 1 is the request header with key byte 10 (field 1, length-delimited). Field 2 is Amount
  /// with key byte 16 (2 &lt;&lt; 3, varint wire type 0).
  /// </summary>
  public class SetLTVRequest : pb::IProtoBuf {
    public SetLTVRequest() {
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

    /// <summary>
    /// Sent as a varint of its two's-complement bits, so a negative amount such as -1 becomes
    /// 0xFFFFFFFFFFFFFFFF and takes ten bytes on the wire.
    /// </summary>
    public long Amount { get; set; }

    /// <summary>
    /// Decodes into this object itself, so fields absent from the buffer keep their current values
    /// and Amount changes only if it is present.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return SetLTVRequest.Deserialize(buffer, this);
    }

    public static SetLTVRequest Deserialize(global::System.IO.Stream stream) {
      var instance = new SetLTVRequest();
      SetLTVRequest.Deserialize(stream, instance);
      return instance;
    }

    public static SetLTVRequest DeserializeLengthDelimited(global::System.IO.Stream stream) {
      SetLTVRequest instance = new SetLTVRequest();
      SetLTVRequest.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static SetLTVRequest DeserializeLength(global::System.IO.Stream stream, int length) {
      SetLTVRequest instance = new SetLTVRequest();
      SetLTVRequest.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static SetLTVRequest Deserialize(byte[] buffer) {
      var instance = new SetLTVRequest();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetLTVRequest.Deserialize(ms, instance);
      return instance;
    }

    public static SetLTVRequest Deserialize(byte[] buffer, SetLTVRequest instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetLTVRequest.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Consumes everything up to end of stream. If Amount occurs more than once the last value
    /// wins, while repeated headers are merged into one object.
    /// </summary>
    public static SetLTVRequest Deserialize(global::System.IO.Stream stream, SetLTVRequest instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
          case 16:
          {
            // The varint is read as unsigned and cast back to long, which restores the negative
            // amounts that Serialize writes.
            instance.Amount = (long)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
      }
      return instance;
    }
    public static SetLTVRequest DeserializeLengthDelimited(global::System.IO.Stream stream, SetLTVRequest instance) {
      // The length prefix plus the current Position gives the absolute end: a prefix of 12 that
      // ends at position 3 means keys are read while Position is below 15.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // Reaching end of stream inside the declared length means the input is truncated, so this
        // throws instead of returning a partial message.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
          case 16:
          {
            instance.Amount = (long)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
      }

      // Throws when a field read ran past the end position set by the prefix, which the while
      // condition alone would not detect.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    public static SetLTVRequest DeserializeLength(global::System.IO.Stream stream, int length, SetLTVRequest instance) {
      // A length of 0 returns the instance unchanged. A negative length puts the limit below
      // Position, so the loop never runs and the check after it throws.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
          case 16:
          {
            instance.Amount = (long)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
      }

      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes field 1 and then field 2, in field-number order. Amount is always emitted, even when
    /// it is zero.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, SetLTVRequest instance) {
      // Pops a reusable MemoryStream so the header's byte count can be measured before the header
      // is copied out behind its length prefix.
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Header == null)
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      // Cleared because a pooled stream can carry bytes left over from an earlier message.
      msField_Header.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField_Header, instance.Header);
      uint sizeHeader = (uint)msField_Header.Length;
      pb::ProtocolParser.WriteUInt32(stream, sizeHeader);
      msField_Header.WriteTo(stream);
      // Key byte 16 marks field 2 as a varint. The long is reinterpreted as ulong so its bit
      // pattern survives the round trip.
      stream.WriteByte(16);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Amount);
      // The scratch stream goes back to the pool only after both fields are written.
      pb::ProtocolParser.Stack.Push(msField_Header);
    }

    public static byte[] SerializeToBytes(SetLTVRequest instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        SetLTVRequest.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Serializes into a temporary array so its length is known for the varint prefix; an 11-byte
    /// body is preceded by the single byte 11.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, SetLTVRequest instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }

  }
  /// <summary>
  /// Handles the header the same way as the request but has no Amount field, so every key other
  /// than 10 is skipped as unknown.
  /// </summary>
  public class SetLTVResponse : pb::IProtoBuf {
    public SetLTVResponse() {
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

    public pb::IProtoBuf ToObject(byte[] buffer) {
      return SetLTVResponse.Deserialize(buffer, this);
    }

    public static SetLTVResponse Deserialize(global::System.IO.Stream stream) {
      var instance = new SetLTVResponse();
      SetLTVResponse.Deserialize(stream, instance);
      return instance;
    }

    public static SetLTVResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      SetLTVResponse instance = new SetLTVResponse();
      SetLTVResponse.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static SetLTVResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      SetLTVResponse instance = new SetLTVResponse();
      SetLTVResponse.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static SetLTVResponse Deserialize(byte[] buffer) {
      var instance = new SetLTVResponse();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetLTVResponse.Deserialize(ms, instance);
      return instance;
    }

    public static SetLTVResponse Deserialize(byte[] buffer, SetLTVResponse instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetLTVResponse.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads until end of stream. A header already on the instance is filled in place rather than
    /// replaced.
    /// </summary>
    public static SetLTVResponse Deserialize(global::System.IO.Stream stream, SetLTVResponse instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          default:
          {
            // An unknown key may span several bytes, so ReadKey continues from the byte already
            // read. Field number 0 is never valid and means the stream is corrupt.
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
        }
      }
      return instance;
    }
    public static SetLTVResponse DeserializeLengthDelimited(global::System.IO.Stream stream, SetLTVResponse instance) {
      // Uses the same bounded scheme as the request: the varint prefix becomes an absolute end
      // position relative to the current Position.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
        }
      }

      // Guards against a nested header whose own length carried reading past this message's end.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    /// <summary>
    /// For callers that already know the body length, for example after reading a prefix
    /// themselves.
    /// </summary>
    public static SetLTVResponse DeserializeLength(global::System.IO.Stream stream, int length, SetLTVResponse instance) {
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
        }
      }

      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    public static void Serialize(global::System.IO.Stream stream, SetLTVResponse instance) {
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // The header is required on output and its absence throws, even though the readers leave it
      // null when the input has no field 1.
      if (instance.Header == null)
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      msField_Header.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField_Header, instance.Header);
      uint sizeHeader = (uint)msField_Header.Length;
      pb::ProtocolParser.WriteUInt32(stream, sizeHeader);
      msField_Header.WriteTo(stream);
      pb::ProtocolParser.Stack.Push(msField_Header);
    }

    public static byte[] SerializeToBytes(SetLTVResponse instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        SetLTVResponse.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, SetLTVResponse instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }

  }
}
#pragma warning restore 1591, 0612, 3021
