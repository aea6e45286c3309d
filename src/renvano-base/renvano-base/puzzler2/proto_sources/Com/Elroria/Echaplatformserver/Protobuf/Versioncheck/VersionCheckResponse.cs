/*
 * Defines the reply to a version check: a required nested ResponseHeader message as field 1 and a
 * CustomError code as field 2. Every reader first resets customError to OUTDATED, then loops over
 * key bytes, merging repeated header fields into one ResponseHeader and skipping unknown keys. The
 * loop ends at end of stream, at a length prefix read from the stream, or at a length the caller
 * gives. Serialize refuses to write without a header, and it uses a scratch stream from the
 * parser's shared stack to measure the header before writing its length prefix.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Versioncheck {

  public class VersionCheckResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    public VersionCheckResponse() {}
    
    /// <summary>
    /// Null until a header is read or set. The readers accept data with no header, but Serialize
    /// throws while this is null.
    /// </summary>
    private Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader _Header = null;
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
    {
      get { return _Header; }
      set { _Header = value; }
    }

    /// <summary>
    /// Starts at OUTDATED, the enum's zero value. The readers restore this same value before
    /// decoding.
    /// </summary>
    private Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError _customError = Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError.OUTDATED;
    public Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError customError
    {
      get { return _customError; }
      set { _customError = value; }
    }

    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return Deserialize(buffer, this);
    }

    public static VersionCheckResponse Deserialize(global::System.IO.Stream stream)
    {
      var instance = new VersionCheckResponse();
      Deserialize(stream, instance);
      return instance;
    }

    public static VersionCheckResponse DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      var instance = new VersionCheckResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static VersionCheckResponse DeserializeLength(global::System.IO.Stream stream, int length)
    {
      var instance = new VersionCheckResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static VersionCheckResponse Deserialize(byte[] buffer)
    {
      var instance = new VersionCheckResponse();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static VersionCheckResponse Deserialize(byte[] buffer, VersionCheckResponse instance)
    {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static VersionCheckResponse Deserialize(global::System.IO.Stream stream, VersionCheckResponse instance)
    {
      // The reset means data without field 2 yields OUTDATED even if the instance held another
      // code. Header is not reset; new header data merges into it instead.
      instance.customError = Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError.OUTDATED;
      while (true)
      {
        int i = stream.ReadByte();
        if (i == -1)
          break;
        switch (i)
        {
          case 10:
            {
              // Key 10 is field 1, length-delimited. The first occurrence creates a header; later
              // ones decode into the existing object, so their fields combine rather than replace
              // the header.
              if (instance.Header == null)
                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
              else
                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
              continue;
            }
          case 16:
            {
              // Key 16 is field 2 as a varint. The number is cast straight to CustomError, so a
              // value outside 0 to 9 becomes an unnamed enum value rather than an error.
              instance.customError = (Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            }
        }
        // For any other key, field 0 is rejected and otherwise the value is skipped.
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
        uint field = key.Field;
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }

    public static VersionCheckResponse DeserializeLengthDelimited(global::System.IO.Stream stream, VersionCheckResponse instance)
    {
      // The reset happens before the prefix is read, so it takes effect even if reading fails
      // afterwards.
      instance.customError = Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError.OUTDATED;
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      // The limit is the prefix value plus the position after the prefix. The loop must stop
      // exactly there.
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
          case 10:
            {
              if (instance.Header == null)
                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
              else
                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
              continue;
            }
          case 16:
            {
              instance.customError = (Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static VersionCheckResponse DeserializeLength(global::System.IO.Stream stream, int length, VersionCheckResponse instance)
    {
      instance.customError = Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError.OUTDATED;
      // The caller-supplied byte count is counted from the current position.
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
          case 10:
            {
              if (instance.Header == null)
                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
              else
                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
              continue;
            }
          case 16:
            {
              instance.customError = (Com.Elroria.Echaplatformserver.Protobuf.Versioncheck.VersionCheckResponse.CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static void Serialize(global::System.IO.Stream stream, VersionCheckResponse instance)
    {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // This check runs before anything is written, so a missing header leaves the output stream
      // unchanged.
      if (instance.Header == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      // The scratch stream may still hold bytes from an earlier use. Emptying it keeps those bytes
      // out of this header.
      msField.SetLength(0);
      // The header goes to the scratch stream first because its byte count must come before it on
      // the wire. Example: a 3-byte header gives 0A 03, then those three bytes, then 10 and the
      // error code.
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
      uint Headertemp = (uint) msField.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, Headertemp);
      // WriteTo copies the whole scratch contents, whatever the stream's current position.
      msField.WriteTo(stream);
      stream.WriteByte(16);
      // Always written, so OUTDATED still appears on the wire, as 10 00.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.customError);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(VersionCheckResponse instance)
    {
      using(var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes in full first so the outer length prefix is known. The header's own length prefix
    /// sits inside this body.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, VersionCheckResponse instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint) buffer.Length));
      stream.Write(buffer, 0, buffer.Length);
    }
    #region Nested classes

    /// <summary>
    /// These are the numbers carried in field 2. OUTDATED is 0, which matches the field's default
    /// and the readers' reset value.
    /// </summary>
    public enum CustomError
    {
      OUTDATED = 0,
      UPDATE_MANDATORY = 1,
      SERVER_OUTDATED = 2,
      BUFFER_SLOT_1 = 3,
      BUFFER_SLOT_2 = 4,
      BUFFER_SLOT_3 = 5,
      BUFFER_SLOT_4 = 6,
      BUFFER_SLOT_5 = 7,
      BUFFER_SLOT_6 = 8,
      BUFFER_SLOT_7 = 9
    }
  
    #endregion
    
  }
  
}
