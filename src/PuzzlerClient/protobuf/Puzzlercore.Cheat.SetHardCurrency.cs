/*
 * Converts a response message that carries only a header between object form and the protocol
 * buffer wire format, using the ProtocolParser helpers. The stream and byte-array overloads all
 * lead into three readers that stop at different points: end of stream, a varint length prefix, or
 * a length the caller gives. Each reader dispatches on the key byte, decodes field 1 as a nested
 * header, and skips any other field. Writing borrows a scratch stream from the shared
 * ProtocolParser.Stack to measure the header before emitting it, then returns the stream to the
 * pool.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Sethardcurrency {

  /// <summary>
  /// Holds one field, the response header, as field 1 with the length-delimited wire type, which
  /// gives key byte 10 (1 &lt;&lt; 3 | 2).
  /// </summary>
  public class SetHardCurrencyResponse : pb::IProtoBuf {
    public SetHardCurrencyResponse() {
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

    /// <summary>
    /// Fills this existing object rather than a new one, so a header already present is merged with
    /// the incoming one instead of replaced.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return SetHardCurrencyResponse.Deserialize(buffer, this);
    }

    public static SetHardCurrencyResponse Deserialize(global::System.IO.Stream stream) {
      var instance = new SetHardCurrencyResponse();
      SetHardCurrencyResponse.Deserialize(stream, instance);
      return instance;
    }

    public static SetHardCurrencyResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      SetHardCurrencyResponse instance = new SetHardCurrencyResponse();
      SetHardCurrencyResponse.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static SetHardCurrencyResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      SetHardCurrencyResponse instance = new SetHardCurrencyResponse();
      SetHardCurrencyResponse.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static SetHardCurrencyResponse Deserialize(byte[] buffer) {
      var instance = new SetHardCurrencyResponse();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetHardCurrencyResponse.Deserialize(ms, instance);
      return instance;
    }

    public static SetHardCurrencyResponse Deserialize(byte[] buffer, SetHardCurrencyResponse instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetHardCurrencyResponse.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads keys until ReadByte reports end of stream, so everything left in the stream must
    /// belong to this message; a header that appears twice is merged into the first.
    /// </summary>
    public static SetHardCurrencyResponse Deserialize(global::System.IO.Stream stream, SetHardCurrencyResponse instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          default:
          {
            // Any byte other than 10 may be the start of a multi-byte varint key, so ReadKey
            // finishes decoding it before the field number is checked and the value skipped.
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
    public static SetHardCurrencyResponse DeserializeLengthDelimited(global::System.IO.Stream stream, SetHardCurrencyResponse instance) {
      // Turns the varint length prefix into an absolute end position: a prefix of 5 that ends at
      // position 1 gives a limit of 6. The stream must report Position.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // Running out of data before the limit means the prefix promised more bytes than exist, so
        // it is an error here, unlike in the unbounded reader.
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

      // A nested header or a skipped value can cross the limit, and the loop would then exit
      // without complaint, so the overshoot is caught here.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    /// <summary>
    /// Works like the length-prefixed reader, but the caller supplies the byte count.
    /// </summary>
    public static SetHardCurrencyResponse DeserializeLength(global::System.IO.Stream stream, int length, SetHardCurrencyResponse instance) {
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

    public static void Serialize(global::System.IO.Stream stream, SetHardCurrencyResponse instance) {
      // The header's encoded size must be written before its bytes, so the header is first
      // serialized into a pooled MemoryStream to learn its length.
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Header == null)
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      // A pooled stream may still hold bytes from an earlier use, so it is emptied first.
      msField_Header.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField_Header, instance.Header);
      uint sizeHeader = (uint)msField_Header.Length;
      pb::ProtocolParser.WriteUInt32(stream, sizeHeader);
      msField_Header.WriteTo(stream);
      pb::ProtocolParser.Stack.Push(msField_Header);
    }

    public static byte[] SerializeToBytes(SetHardCurrencyResponse instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        SetHardCurrencyResponse.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Builds the body in memory first because its length prefix must come before it; a 7-byte body
    /// is written as the byte 7 followed by those bytes.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, SetHardCurrencyResponse instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }

  }
}
#pragma warning restore 1591, 0612, 3021
