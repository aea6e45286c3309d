/*
 * Carries a request header and an integer bundle id as protocol buffer fields 1 and 2, with
 * conversion to and from the wire format. Every Deserialize overload and ToObject runs one of
 * three loops that differ only in where the message ends: at end of stream, at a varint length
 * prefix, or at a caller-given length. The header is parsed and written by RequestHeader's own
 * methods. Serialize rejects a null header, measures the header in a pooled MemoryStream to write
 * its length prefix, and then writes the bundle id as a varint.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using pbc = global::System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybooster {
  #region Messages

  public class BuyBoosterRequest : pb::IProtoBuf {
    public BuyBoosterRequest() {}
    
    /// <summary>
    /// Required: Serialize throws if it is still null.
    /// </summary>
    private global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader _Header;
    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header {
      get { return _Header; }
      set { _Header = value; }
    }
    
    /// <summary>
    /// Sent as a 64-bit varint, so a negative id takes ten bytes and is cast back to int on read.
    /// </summary>
    private int _BundleId = default(int);
    public int BundleId {
      get { return _BundleId; }
      set { _BundleId = value; }
    }
  
    /// <summary>
    /// Fills this existing instance, so fields missing from the buffer keep their values.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }
    public static BuyBoosterRequest Deserialize(global::System.IO.Stream stream) {
      var instance = new BuyBoosterRequest();
      Deserialize(stream, instance);
      return instance;
    }
    public static BuyBoosterRequest DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new BuyBoosterRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static BuyBoosterRequest DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new BuyBoosterRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    public static BuyBoosterRequest Deserialize(byte[] buffer) {
      var instance = new BuyBoosterRequest();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static BuyBoosterRequest Deserialize(byte[] buffer, BuyBoosterRequest instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Reads until ReadByte returns -1, so the stream must end with the message. Key 10 is field 1
    /// length-delimited and key 16 is field 2 varint; any other key is skipped.
    /// </summary>
    public static BuyBoosterRequest Deserialize(global::System.IO.Stream stream, BuyBoosterRequest instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 10:
            // An existing header is updated in place instead of being replaced.
            if(instance.Header == null)
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.BundleId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          // Unknown or multi-byte keys are decoded and their values skipped. A field number of 0
          // throws instead.
          default:
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    public static BuyBoosterRequest DeserializeLengthDelimited(global::System.IO.Stream stream, BuyBoosterRequest instance) {
      // Reads the varint length and adds Position. For example, a prefix of 12 read from position
      // 3 leaves Position at 4, so the limit is 16.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // End of stream before the limit means the message was cut short.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if(instance.Header == null)
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.BundleId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      // This fails only when a value ran past the declared length.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    public static BuyBoosterRequest DeserializeLength(global::System.IO.Stream stream, int length, BuyBoosterRequest instance) {
      // The caller gives the length, so no prefix is read from the stream.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if(instance.Header == null)
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.BundleId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          default:
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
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
    /// Checks the header before writing anything, so on failure the stream is unchanged.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, BuyBoosterRequest instance) {
      var msBuffer = pb::ProtocolParser.Stack.Pop();
      if (instance.Header == null)
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      // Empties the pooled scratch buffer, then writes the header into it so its byte count can be
      // written before its contents.
      msBuffer.SetLength(0);
      global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msBuffer, instance.Header);
      uint HeaderSize = (uint)msBuffer.Length;
      pb::ProtocolParser.WriteUInt32(stream, HeaderSize);
      msBuffer.WriteTo(stream);
      stream.WriteByte(16);
      // Always written, even when 0. -1 goes out as ten bytes because of the ulong conversion.
      pb::ProtocolParser.WriteUInt64(stream, (ulong) instance.BundleId);
      // Returns the scratch buffer to the shared stack.
      pb::ProtocolParser.Stack.Push(msBuffer);
    }
    public static byte[] SerializeToBytes(BuyBoosterRequest instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Serializes to an array first so the length can be written as a varint before the data.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, BuyBoosterRequest instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint) data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
  #endregion
}

#endregion
