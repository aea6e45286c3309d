/*
 * Reads and writes a request message whose only field is a nested request header. Deserialization
 * reads one-byte keys in one of three loops: until end of stream, up to a varint length prefix, or
 * up to a length the caller gives. Field 1 goes to the header's own length-delimited reader, and
 * anything else is skipped. Serialization takes a scratch memory stream from the library's shared
 * stack and writes the header into it to learn its size. It then writes the key, the size and the
 * bytes to the output, and returns the scratch stream to the stack.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;

namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Facebookpaymentpackagelist {
  public class FacebookPaymentPackageListRequest : pb::IProtoBuf {
    public FacebookPaymentPackageListRequest() {}
    public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; } // common header for each request

    /// <summary>
    /// Merges the buffer into this instance, so a header already present is updated in place rather
    /// than replaced.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }

    #region Deserialization

    public static FacebookPaymentPackageListRequest Deserialize(global::System.IO.Stream stream) {
      var instance = new FacebookPaymentPackageListRequest();
      Deserialize(stream, instance);
      return instance;
    }

    public static FacebookPaymentPackageListRequest DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new FacebookPaymentPackageListRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static FacebookPaymentPackageListRequest DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new FacebookPaymentPackageListRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static FacebookPaymentPackageListRequest Deserialize(byte[] buffer) {
      var instance = new FacebookPaymentPackageListRequest();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static FacebookPaymentPackageListRequest Deserialize(byte[] buffer, FacebookPaymentPackageListRequest instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads until end of stream; a header field that appears more than once is merged into the
    /// same header object instead of replacing it.
    /// </summary>
    public static FacebookPaymentPackageListRequest Deserialize(global::System.IO.Stream stream, FacebookPaymentPackageListRequest instance) {
      while(true)
      {
        int key = stream.ReadByte();
        switch(key){
          case -1: 
            return instance;
          // Key 10 is field 1 with length-delimited wire type (1 << 3 | 2); the nested reader
          // consumes the length prefix itself.
          case 10:
            // Merging into an existing header keeps values set earlier, including by the caller,
            // unless the stream overrides them.
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          default:
            // Finishes decoding a possibly multi-byte key so the value of an unknown field can be
            // skipped; a field number of 0 cannot occur in valid data.
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }

    public static FacebookPaymentPackageListRequest DeserializeLengthDelimited(global::System.IO.Stream stream, FacebookPaymentPackageListRequest instance) {
      // The prefix is a relative size, and adding the current Position makes it an absolute end
      // offset for the checks below.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // Checked before each key, so a zero-length message returns at once with Header still
        // null.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int key = stream.ReadByte();
        // Hitting end of stream before the limit means the data is truncated, so this throws
        // rather than returning a partial message.
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch(key){
          case 10:
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          default:
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }

    public static FacebookPaymentPackageListRequest DeserializeLength(global::System.IO.Stream stream, int length, FacebookPaymentPackageListRequest instance) {
      // The caller supplies the size instead of a prefix; for example, Position 20 and length 4
      // stop reading at offset 24.
      long limit = stream.Position + length;
      while(true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int key = stream.ReadByte();
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch(key){
          case 10:
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          default:
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }
    #endregion


    #region Serialize

    public byte[] ToBytes() { return SerializeToBytes(this); }

    public static void Serialize(global::System.IO.Stream stream, FacebookPaymentPackageListRequest instance) {
      // Borrows a pooled scratch stream, which is pushed back at the end so later calls can reuse
      // it.
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // The header is required, so an instance without one cannot be written at all.
      if (instance.Header == null) throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      // Clears whatever an earlier use left in the scratch stream so its Length is just this
      // header's size.
      msField_Header.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField_Header, instance.Header);
      // The size is needed before the bytes because the wire format puts it first; for a 5-byte
      // header the output is 10, then 5, then those 5 bytes, 7 bytes in all.
      uint length_Header = (uint)msField_Header.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length_Header);
      msField_Header.WriteTo(stream);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Header);
    }


    public static byte[] SerializeToBytes(FacebookPaymentPackageListRequest instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, FacebookPaymentPackageListRequest instance) {
      // Builds the whole message first so its byte count can be written as a varint before the
      // body.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion

  }
  
}
#endregion

#pragma warning restore 1591, 0612, 3021
