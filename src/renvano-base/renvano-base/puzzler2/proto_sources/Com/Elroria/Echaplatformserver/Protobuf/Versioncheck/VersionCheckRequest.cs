/*
 * Defines a two-field message that carries a client version number (field 1, an unsigned varint)
 * and a ClientEnvironment value (field 2, a varint read as a 64-bit number and cast). The readers
 * loop over key bytes and skip keys they don't recognise. They stop at end of stream, at a length
 * prefix read from the stream, or at a length the caller gives. Serialize always writes both
 * fields, so zero values still appear on the wire. SerializeToBytes and SerializeLengthDelimited
 * build on Serialize.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Versioncheck {

  public class VersionCheckRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    public VersionCheckRequest() {}
    
    /// <summary>
    /// Zero when unset. Serialize still writes it, as 08 00.
    /// </summary>
    private uint _CurrentVersion = default(uint);
    public uint CurrentVersion
    {
      get { return _CurrentVersion; }
      set { _CurrentVersion = value; }
    }

    /// <summary>
    /// Starts as the default of its type. It goes on the wire as field 2 through a numeric cast in
    /// both directions.
    /// </summary>
    private Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment _ClientEnvironment = default(Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment);
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment ClientEnvironment
    {
      get { return _ClientEnvironment; }
      set { _ClientEnvironment = value; }
    }

    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return Deserialize(buffer, this);
    }

    public static VersionCheckRequest Deserialize(global::System.IO.Stream stream)
    {
      var instance = new VersionCheckRequest();
      Deserialize(stream, instance);
      return instance;
    }

    public static VersionCheckRequest DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      var instance = new VersionCheckRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static VersionCheckRequest DeserializeLength(global::System.IO.Stream stream, int length)
    {
      var instance = new VersionCheckRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static VersionCheckRequest Deserialize(byte[] buffer)
    {
      var instance = new VersionCheckRequest();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static VersionCheckRequest Deserialize(byte[] buffer, VersionCheckRequest instance)
    {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads key bytes until end of stream. Fields absent from the data leave the instance's
    /// current values alone, so decoding into a reused instance can mix old and new values.
    /// </summary>
    public static VersionCheckRequest Deserialize(global::System.IO.Stream stream, VersionCheckRequest instance)
    {
      while (true)
      {
        int i = stream.ReadByte();
        if (i == -1)
          break;
        switch (i)
        {
          case 8:
            {
              // Key 8 is field 1 as a varint (1 << 3 | 0).
              instance.CurrentVersion = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              continue;
            }
          case 16:
            {
              // Key 16 is field 2 as a varint (2 << 3 | 0). The full 64-bit value is read, then
              // cast.
              instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            }
        }
        // An unrecognised key is decoded in full, checked against the invalid field number 0, and
        // its value skipped.
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
        uint field = key.Field;
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }

    public static VersionCheckRequest DeserializeLengthDelimited(global::System.IO.Stream stream, VersionCheckRequest instance)
    {
      // The limit is the prefix value plus the position after the prefix. Reading must land
      // exactly on it; ending short of it at end of stream throws.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int i = stream.ReadByte();
        switch (i)
        {
          case -1:
            throw new System.IO.EndOfStreamException();
          case 8:
            {
              instance.CurrentVersion = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              continue;
            }
          case 16:
            {
              instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            }
        }
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
        uint field = key.Field;
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }

    public static VersionCheckRequest DeserializeLength(global::System.IO.Stream stream, int length, VersionCheckRequest instance)
    {
      // The caller's length is counted from the current position, so the stream must already be at
      // the first key byte.
      var limit = stream.Position + length;
      while (true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int i = stream.ReadByte();
        switch (i)
        {
          case -1:
            throw new System.IO.EndOfStreamException();
          case 8:
            {
              instance.CurrentVersion = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
              continue;
            }
          case 16:
            {
              instance.ClientEnvironment = (Com.Elroria.Echaplatformserver.Protobuf.Common.ClientEnvironment) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            }
        }
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
        uint field = key.Field;
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }

    public byte[] ToBytes()
    {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes both keys every time. Example: CurrentVersion 300 with an environment value of 0
    /// gives 08 AC 02 10 00, because 300 becomes the varint bytes AC 02.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, VersionCheckRequest instance)
    {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CurrentVersion);
      stream.WriteByte(16);
      // The value is cast to ulong and written as a varint, the mirror of the cast from ReadUInt64
      // in the readers.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.ClientEnvironment);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(VersionCheckRequest instance)
    {
      using(var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Writes the length prefix from a fully serialized copy, so the output can be read back with
    /// DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, VersionCheckRequest instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint) buffer.Length));
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
