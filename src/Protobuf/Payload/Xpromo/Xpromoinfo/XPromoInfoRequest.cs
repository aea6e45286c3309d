/*
 * Defines two protocol-buffer messages: a request that carries one optional string as field 1, and
 * a response that carries one boolean as field 1. Each class has three readers that differ only in
 * where they stop: at the end of the stream, at a varint length prefix read from the stream, or at
 * a length the caller gives. Writing runs through Serialize, and SerializeToBytes and
 * SerializeLengthDelimited wrap it in a memory stream, the second adding a length prefix. During
 * Serialize each class pops a scratch stream from the parser's shared stack and pushes it back
 * before returning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SilentOrbit.ProtocolBuffers;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Xpromo.Xpromoinfo
{
  /// <summary>
  /// No reader resets Location first. If an instance is reused and the new bytes have no field 1,
  /// the old Location stays in place.
  /// </summary>
  public class XPromoInfoRequest : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    public XPromoInfoRequest() {}
    
    /// <summary>
    /// Null means the field is absent and is not written. An empty string is a present field of
    /// length zero.
    /// </summary>
    private string _Location = null;
    public string Location
    {
      get { return _Location; }
      set { _Location = value; }
    }
    
    /// <summary>
    /// Decodes the buffer into this same object and returns it as IProtoBuf. Fields that are
    /// missing from the buffer keep their current values.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return Deserialize(buffer, this);
    }

    /// <summary>
    /// Reads until the stream reports end of data, so the message must be the last thing in the
    /// stream. If other data follows the message, use DeserializeLengthDelimited or
    /// DeserializeLength instead.
    /// </summary>
    public static XPromoInfoRequest Deserialize(global::System.IO.Stream stream)
    {
      var instance = new XPromoInfoRequest();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message body, in the form SerializeLengthDelimited
    /// writes.
    /// </summary>
    public static XPromoInfoRequest DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      var instance = new XPromoInfoRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static XPromoInfoRequest DeserializeLength(global::System.IO.Stream stream, int length)
    {
      var instance = new XPromoInfoRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static XPromoInfoRequest Deserialize(byte[] buffer)
    {
      var instance = new XPromoInfoRequest();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Decodes into the given instance rather than a new one. The memory stream wraps the caller's
    /// array and is disposed when decoding ends.
    /// </summary>
    public static XPromoInfoRequest Deserialize(byte[] buffer, XPromoInfoRequest instance)
    {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Each pass reads one key byte. A known field is handled directly; any other key is decoded in
    /// full and its value is skipped, so unknown fields are passed over rather than rejected.
    /// </summary>
    public static XPromoInfoRequest Deserialize(global::System.IO.Stream stream, XPromoInfoRequest instance)
    {
      while (true)
      {
        int i = stream.ReadByte();
        // ReadByte returns -1 at end of stream, and that is the only way this loop ends normally.
        if (i == -1)
          break;
        switch (i)
        {
          // 10 is the one-byte key for field 1 with wire type 2 (1 << 3 | 2), a length-prefixed
          // string. If the field occurs again, the later value overwrites the earlier one.
          case 10:
            {
              instance.Location = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
              continue;
            }
        }
        // Any other byte starts a key that may run over several bytes as a varint. ReadKey takes
        // the byte already read and continues from the stream.
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)i, stream);
        uint field = key.Field;
        // Protocol-buffer field numbers start at 1, so field 0 means the reader is out of step
        // with the data or the data is corrupt.
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }

    public static XPromoInfoRequest DeserializeLengthDelimited(global::System.IO.Stream stream, XPromoInfoRequest instance)
    {
      // The limit is an absolute stream position: the prefix value plus the position just after
      // the prefix. Example: a prefix of 4 that ends at position 10 gives a limit of 14. This
      // requires a stream that supports Position.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        if (stream.Position >= limit)
        {
          // Landing exactly on the limit ends the message. Going past it means a field's value
          // crossed the message boundary.
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int i = stream.ReadByte();
        switch (i)
        {
          case -1:
            // Inside a bounded message, running out of data before the limit is an error. The
            // unbounded reader, by contrast, ends its loop there.
            throw new System.IO.EndOfStreamException();
          case 10:
            {
              instance.Location = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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

    /// <summary>
    /// Uses the same bounded loop as DeserializeLengthDelimited, but the caller supplies the byte
    /// count, counted from the current position.
    /// </summary>
    public static XPromoInfoRequest DeserializeLength(global::System.IO.Stream stream, int length, XPromoInfoRequest instance)
    {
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
              instance.Location = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
    /// Pops a scratch stream from the parser's shared stack and pushes it back before returning, so
    /// the stack's count is the same after the call. This message writes its one field straight to
    /// the output.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, XPromoInfoRequest instance)
    {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Location != null)
      {
        stream.WriteByte(10);
        // WriteBytes writes the UTF-8 byte count as a varint, then the bytes themselves. The count
        // is of bytes, not characters. Example: Location "ab" becomes 0A 02 61 62.
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Location));
      }
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(XPromoInfoRequest instance)
    {
      using(var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes into a temporary array first, because the length prefix must be known before the
    /// body is written. Example: a 4-byte body is written as 04 followed by those 4 bytes, which
    /// DeserializeLengthDelimited can read back.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, XPromoInfoRequest instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint) buffer.Length));
      stream.Write(buffer, 0, buffer.Length);
    }
  }

}

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Xpromo.Xpromoinfo
{

  /// <summary>
  /// Carries one boolean as field 1. It has no null state, so on a fresh instance an absent field
  /// reads as false.
  /// </summary>
  public class XPromoInfoResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
  {
    public XPromoInfoResponse() {}
    
    private bool _PromoEnabled = default(bool);
    public bool PromoEnabled
    {
      get { return _PromoEnabled; }
      set { _PromoEnabled = value; }
    }
    
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
    {
        return Deserialize(buffer, this);
    }

    public static XPromoInfoResponse Deserialize(global::System.IO.Stream stream)
    {
      var instance = new XPromoInfoResponse();
      Deserialize(stream, instance);
      return instance;
    }

    public static XPromoInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream)
    {
      var instance = new XPromoInfoResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static XPromoInfoResponse DeserializeLength(global::System.IO.Stream stream, int length)
    {
      var instance = new XPromoInfoResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static XPromoInfoResponse Deserialize(byte[] buffer)
    {
      var instance = new XPromoInfoResponse();
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static XPromoInfoResponse Deserialize(byte[] buffer, XPromoInfoResponse instance)
    {
      using(var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Same loop as the request reader, but with key 8 in place of 10. A reused instance keeps its
    /// old PromoEnabled if the field is absent.
    /// </summary>
    public static XPromoInfoResponse Deserialize(global::System.IO.Stream stream, XPromoInfoResponse instance)
    {
      while (true)
      {
        int i = stream.ReadByte();
        if (i == -1)
          break;
        switch (i)
        {
          // 8 is field 1 with wire type 0, a varint (1 << 3 | 0).
          case 8:
            {
              instance.PromoEnabled = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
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

    /// <summary>
    /// Same bounded loop as the request's length-delimited reader: it must stop exactly at the
    /// prefix value plus the position after the prefix.
    /// </summary>
    public static XPromoInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream, XPromoInfoResponse instance)
    {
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
              instance.PromoEnabled = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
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

    public static XPromoInfoResponse DeserializeLength(global::System.IO.Stream stream, int length, XPromoInfoResponse instance)
    {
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
              instance.PromoEnabled = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadBool(stream);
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

    public static void Serialize(global::System.IO.Stream stream, XPromoInfoResponse instance)
    {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // The field is written even when false, so the output is never empty: false gives 08 00 and
      // true gives 08 01.
      stream.WriteByte(8);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBool(stream, instance.PromoEnabled);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(XPromoInfoResponse instance)
    {
      using(var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Same prefixing as the request's version. The body here is always the two bytes above, so the
    /// output is 02 08 00 or 02 08 01.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, XPromoInfoResponse instance)
    {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, ((uint) buffer.Length));
      stream.Write(buffer, 0, buffer.Length);
    }
  }

}
