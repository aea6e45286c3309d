/*
 * Maps a request message between protocol buffer bytes and an object that holds a required request
 * header (field 1), an ExternalPlatform varint (field 2) and a repeated list of platform user ids
 * (field 3). Three Deserialize loops share one field switch and differ only in their stop
 * condition: end of stream, the end set by a leading varint length, or the end set by a length
 * passed in. Each occurrence of field 3 appends one id, so the list grows in wire order. Serialize
 * measures the header in a pooled scratch stream before writing it, then writes the platform and
 * each id as a separate field 3 entry.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo {
  public class FetchPublicPlayerInfoRequest : SilentOrbit.ProtocolBuffers.IProtoBuf {
    public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform Platform { get; set; }
    /// <summary>
    /// The Deserialize methods create this list empty when it is null; Serialize writes nothing for
    /// a null or empty list.
    /// </summary>
    public global::System.Collections.Generic.List<string> PlatformUserIds { get; set; }

    /// <summary>
    /// Reads into this object, so ids already in PlatformUserIds stay and new ones are appended
    /// after them.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }
  
    /// <summary>
    /// Read the object from the supplied stream
    /// </summary>
    public static FetchPublicPlayerInfoRequest Deserialize(global::System.IO.Stream stream) {
      var instance = new FetchPublicPlayerInfoRequest();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Consumes a varint length and then that many bytes of message.
    /// </summary>
    public static FetchPublicPlayerInfoRequest DeserializeLengthDelimited(global::System.IO.Stream stream) {
      FetchPublicPlayerInfoRequest instance = new FetchPublicPlayerInfoRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Bounded by the given length rather than a prefix; the stream needs a readable Position.
    /// </summary>
    public static FetchPublicPlayerInfoRequest DeserializeLength(global::System.IO.Stream stream, int length) {
      FetchPublicPlayerInfoRequest instance = new FetchPublicPlayerInfoRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static FetchPublicPlayerInfoRequest Deserialize(byte[] buffer) {
      FetchPublicPlayerInfoRequest instance = new FetchPublicPlayerInfoRequest();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FetchPublicPlayerInfoRequest Deserialize(byte[] buffer, FetchPublicPlayerInfoRequest instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FetchPublicPlayerInfoRequest Deserialize(global::System.IO.Stream stream, FetchPublicPlayerInfoRequest instance) {
      // The list is created only when missing and is never cleared, so reading into a reused
      // instance appends to its old ids; Platform is not reset either and keeps its prior value if
      // field 2 is absent.
      if(instance.PlatformUserIds == null)
        instance.PlatformUserIds = new System.Collections.Generic.List<string>();
      while (true)
      {
        // With no length bound, reading runs until ReadByte returns -1, so trailing bytes would be
        // read as more fields.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        // 10, 16 and 26 are the single-byte keys, (field << 3) | wire type, for field 1
        // length-delimited, field 2 varint and field 3 length-delimited.
        switch (keyByte)
        {
          
          case 10:
            // A second field 1 merges into the header already present.
            if(instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            // The cast has no range check, so an unknown platform number is kept as an unnamed
            // enum value.
            instance.Platform = (Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            // Ids are appended in order, duplicates included: keys 26 "a", 26 "b", 26 "a" give a
            // list of three.
            instance.PlatformUserIds.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
        }
        
        // Keys not matched above are parsed in full, starting from the byte already read.
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        // Field number 0 is invalid on the wire, so this signals corrupt or misaligned input.
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        
        // Skips the unknown field's value by its wire type so parsing can go on.
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
  
    public static FetchPublicPlayerInfoRequest DeserializeLengthDelimited(global::System.IO.Stream stream, FetchPublicPlayerInfoRequest instance) {
      if(instance.PlatformUserIds == null)
        instance.PlatformUserIds = new System.Collections.Generic.List<string>();
      // The prefix is relative, and adding Position turns it into an absolute end: a prefix of 12
      // that leaves Position at 3 gives limit 15.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Stopping exactly at limit is success; going past it means a field overran the message
        // bounds.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // End of stream inside the declared length is an error in the bounded loops.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          
          case 10:
            if(instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.Platform = (Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            instance.PlatformUserIds.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
        }
        
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }

    public static FetchPublicPlayerInfoRequest DeserializeLength(global::System.IO.Stream stream, int length, FetchPublicPlayerInfoRequest instance) {
      if(instance.PlatformUserIds == null)
        instance.PlatformUserIds = new System.Collections.Generic.List<string>();
      // The caller gives the body size directly, e.g. Position 0 and length 9 stop reading at 9.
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
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          
          case 10:
            if(instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.Platform = (Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            instance.PlatformUserIds.Add(SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream));
            continue;
        }
        
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }

    public byte[] ToBytes() {
     return SerializeToBytes(this);
    }
   
     

    public static void Serialize(global::System.IO.Stream stream, FetchPublicPlayerInfoRequest instance) {
      // Pooled scratch buffer so the header can be serialized first and its byte count written
      // ahead of it; it goes back to the pool after the last field.
      global::System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      
      // Header is required and is checked before any byte goes to stream.
      if(instance.Header == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
      
      stream.WriteByte(10);
      // Truncates whatever the pooled buffer held from a previous use.
      msField.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField, instance.Header);
      
      // Length-delimited layout of key 10, varint size and then the header bytes, e.g. a 6-byte
      // header gives 10, 06 and six bytes.
      uint keyHeader = (uint)msField.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, keyHeader);
      msField.WriteTo(stream);
      
      // Platform is written even when it is the zero member.
      stream.WriteByte((byte)16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Platform);
      // Each id becomes its own key 26 entry with a UTF-8 length prefix, so two ids cost two keys.
      if (instance.PlatformUserIds != null)
        foreach (string i in instance.PlatformUserIds)
        {
          stream.WriteByte((byte)26);
          // A null entry in the list makes Encoding.UTF8.GetBytes throw ArgumentNullException.
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(i));
        }
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(FetchPublicPlayerInfoRequest instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        // Returns only the bytes written, trimmed from the buffer's capacity.
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, FetchPublicPlayerInfoRequest instance) {
      // The whole message is built first so its length can prefix it for
      // DeserializeLengthDelimited.
      byte[] protobuf = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobuf.Length);
      stream.Write(protobuf, 0, protobuf.Length);
    }
  
  }
  
}
