/*
 * Carries one client timestamp in milliseconds to and from protocol buffer bytes as varint field
 * 1. The readers share one field switch and differ only in where they stop: at end of stream, at a
 * varint length prefix, or at a length the caller gives. The remaining Deserialize overloads
 * create an instance or wrap a byte array before calling them. Serialize writes the key byte and
 * the value straight to the target stream.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Ping {
  public class PingRequest : SilentOrbit.ProtocolBuffers.IProtoBuf {
    
    public PingRequest() {}
    
    public long ClientTimeMs {
      get;
      set;
    }
    
    /// <summary>
    /// ClientTimeMs is overwritten only if the buffer contains field 1, so an empty buffer leaves
    /// this instance unchanged.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer) {
      return Deserialize(buffer, this);
    }
    
    public static PingRequest Deserialize (System.IO.Stream stream) {
      PingRequest instance = new PingRequest();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static PingRequest DeserializeLengthDelimited (System.IO.Stream stream) {
      PingRequest instance = new PingRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static PingRequest DeserializeLength (System.IO.Stream stream, int length) {
      PingRequest instance = new PingRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static PingRequest Deserialize (byte[] buffer) {
      PingRequest instance = new PingRequest();
      using (var ms = new System.IO.MemoryStream(buffer))
      Deserialize(ms, instance);
      return instance;
    }
    
    public static PingRequest Deserialize (byte[] buffer, PingRequest instance) {
      using (var ms = new System.IO.MemoryStream(buffer))
      Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// An empty stream returns the instance untouched, so a freshly created instance keeps
    /// ClientTimeMs at 0.
    /// </summary>
    public static PingRequest Deserialize (System.IO.Stream stream, PingRequest instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          // Key 8 is field 1 with wire type 0 (varint). Casting the ulong to long keeps all 64
          // bits, so negative times round-trip unchanged.
          case 8:
          {
            instance.ClientTimeMs = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
        // Other keys are skipped, including field 1 sent with a different wire type. A field
        // number of 0 throws.
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if (fieldId == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }
    
    public static PingRequest DeserializeLengthDelimited (System.IO.Stream stream, PingRequest instance) {
      // For example, the bytes 2, 8, 1 give a length of 2 read at position 1, so the limit is 3.
      // Field 1 is read as 1, and the loop ends exactly at position 3.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Overshooting the limit throws. Running out of data before reaching it throws
        // EndOfStreamException.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
          {
            instance.ClientTimeMs = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if (fieldId == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }
    
    public static PingRequest DeserializeLength (System.IO.Stream stream, int length, PingRequest instance) {
      // The length comes from the caller, and no prefix is consumed from the stream.
      long limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 8:
          {
            instance.ClientTimeMs = (long) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if (fieldId == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }
    
    public byte[] ToBytes () {
      return SerializeToBytes(this);
    }
    
    public static void Serialize (System.IO.Stream stream, PingRequest instance) {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // The field is written even when it is zero. For example, a ClientTimeMs of 300 gives the
      // bytes 8, 172, 2: the low seven bits of 300 are 44, written with the continuation bit set
      // as 172, followed by the remaining 2.
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.ClientTimeMs);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes (PingRequest instance) {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// For a ClientTimeMs of 1 this writes 2, 8, 1, which is the two-byte body preceded by its
    /// length.
    /// </summary>
    public static void SerializeLengthDelimited (System.IO.Stream stream, PingRequest instance) {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
