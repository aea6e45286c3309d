/*
 * Reads and writes a two-field protobuf message, a required request header and a signed 64-bit
 * amount, using the SilentOrbit ProtocolBuffers runtime. The deserialize overloads lead into one
 * of three loops that dispatch on the key byte. Deserialize(Stream, instance) reads to the end of
 * the stream, DeserializeLengthDelimited reads a varint length first, and DeserializeLength takes
 * the length from the caller. Serialize writes the header through a scratch stream borrowed from
 * ProtocolParser.Stack and returned afterwards. The byte-array and length-delimited writers wrap
 * Serialize.
 */
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Sethardcurrency {
  public class SetHardCurrencyRequest : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header
    {
      get;
      set;
    }

    /// <summary>
    /// Sent as a plain varint (wire type 0), not zigzag, so a negative value becomes a ten-byte
    /// varint through the ulong cast in Serialize. In the default unchecked context it comes back
    /// unchanged through the long cast when read, e.g. -1 round-trips as -1.
    /// </summary>
    public long Amount
    {
      get;
      set;
    }

  #region IProtoBuf implementation
  /// <summary>
  /// Fills this object rather than a new one, so fields already set are kept unless the buffer
  /// carries them. A Header that is already present is merged into rather than replaced.
  /// </summary>
  public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
  {
    return Deserialize(buffer, this);
  }
  public static SetHardCurrencyRequest Deserialize(Stream stream)
  {
    var instance = new SetHardCurrencyRequest();
    Deserialize(stream, instance);
    return instance;
  }
  public static SetHardCurrencyRequest DeserializeLengthDelimited(Stream stream)
  {
    SetHardCurrencyRequest instance = new SetHardCurrencyRequest();
    SetHardCurrencyRequest.DeserializeLengthDelimited(stream, instance);
    return instance;
  }
  public static SetHardCurrencyRequest DeserializeLength(Stream stream, int length)
  {
    SetHardCurrencyRequest instance = new SetHardCurrencyRequest();
    SetHardCurrencyRequest.DeserializeLength(stream, length, instance);
    return instance;
  }
  public static SetHardCurrencyRequest Deserialize(byte[] buffer)
  {
    var instance = new SetHardCurrencyRequest();
    using (var ms = new MemoryStream(buffer))
      SetHardCurrencyRequest.Deserialize(ms, instance);
    return instance;
  }

  public static SetHardCurrencyRequest Deserialize(byte[] buffer, SetHardCurrencyRequest instance)
  {
    using (var ms = new MemoryStream(buffer))
      SetHardCurrencyRequest.Deserialize(ms, instance);
    return instance;
  }

  /// <summary>
  /// Reads key/value pairs until ReadByte returns -1, so the message ends only at the end of the
  /// stream, and an empty stream leaves the instance untouched. Under protobuf key encoding (field
  /// &lt;&lt; 3 | wire type), byte 10 is field 1 with wire type 2 (length-delimited) and byte 16 is
  /// field 2 with wire type 0 (varint).
  /// </summary>
  public static SetHardCurrencyRequest Deserialize(Stream stream, SetHardCurrencyRequest instance)
  {
    while(true)
    {
      int keyByte = stream.ReadByte();
      if(keyByte == -1)
        break;
      switch (keyByte)
      {
        case 10:
          if(instance.Header == null)
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
          else
            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
          continue;
        case 16:
          instance.Amount = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          continue;
        default:
          {
            // Any other first byte is handed to ReadKey together with the rest of the stream so
            // that multi-byte keys decode. Fields this type doesn't know are skipped by wire type,
            // and field number 0, which protobuf never assigns, aborts the read.
            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if(field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
      }
    }
    
    return instance;
  }

  /// <summary>
  /// The varint prefix is a length counted from the bytes after it, so adding Position turns it
  /// into an absolute end. For example, prefix 7 leaving Position at 3 gives limit 10. This
  /// requires a stream that reports Position. Landing exactly on the limit ends the message,
  /// passing it throws, and reaching end of stream first throws EndOfStreamException.
  /// </summary>
  public static SetHardCurrencyRequest DeserializeLengthDelimited(Stream stream, SetHardCurrencyRequest instance)
  {
    long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
    limit += stream.Position;
    while(true)
    {
      if(stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        else
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      }
      int keyByte = stream.ReadByte();
      if(keyByte == -1)
        throw new System.IO.EndOfStreamException();
      switch (keyByte)
      {
        case 10:
          if(instance.Header == null)
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
          else
            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
          continue;
        case 16:
          instance.Amount = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          continue;
        default:
          {
            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if(field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
      }
    }
    
    return instance;
  }
  public static SetHardCurrencyRequest DeserializeLength(Stream stream, int length, SetHardCurrencyRequest instance)
  {
    // Same bounded loop as DeserializeLengthDelimited, but the length comes from the caller and no
    // prefix is read from the stream.
    var limit = stream.Position + length;
    while(true)
    {
      if(stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        else
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      }
      int keyByte = stream.ReadByte();
      if(keyByte == -1)
        throw new System.IO.EndOfStreamException();
      switch (keyByte)
      {
        case 10:
          if(instance.Header == null)
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
          else
            Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
          continue;
        case 16:
          instance.Amount = (long)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          continue;
        default:
          {
            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if(field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
      }
    }
    
    return instance;
  }
  public byte[] ToBytes()
  {
    return SerializeToBytes(this);
  }
  
  public static void Serialize(Stream stream, SetHardCurrencyRequest instance)
  {
    // The nested header's size must come before its bytes, so the header is first written to a
    // scratch MemoryStream taken from the shared stack, measured, then copied out. SetLength(0)
    // clears whatever an earlier user left in that stream.
    var msField0 = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
    // A null Header throws before any byte reaches the output stream.
    if(instance.Header == null)
      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
    stream.WriteByte(10);
    msField0.SetLength(0);
    Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField0, instance.Header);
    uint sizeField0 = (uint)msField0.Length;
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, sizeField0);
    msField0.WriteTo(stream);

    // Amount has no presence check and is always written, including when it is zero.
    stream.WriteByte(16);
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Amount);
    // Returns the scratch stream to the stack so later Serialize calls can reuse it.
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField0);
  }
  
  public static byte[] SerializeToBytes(SetHardCurrencyRequest instance)
  {
    using(var ms = new MemoryStream())
    {
      SetHardCurrencyRequest.Serialize(ms, instance);
      return ms.ToArray();
    }
  }
  
  /// <summary>
  /// Serializes into a separate array first because the varint length prefix has to be known before
  /// the body is written.
  /// </summary>
  public static void SerializeLengthDelimited(Stream stream, SetHardCurrencyRequest instance)
  {
    byte[] buffer = SetHardCurrencyRequest.SerializeToBytes(instance);
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
    stream.Write(buffer, 0, buffer.Length);
  }
  #endregion
  }
}
