/*
 * Maps a four-field message between protocol buffer bytes and an object: a required response
 * header (field 1), a customError varint (field 2), an optional nested PublicPlayerInfoCollection
 * (field 3) and an ExternalPlatform varint (field 4). Before reading, each Deserialize loop resets
 * customError and Platform to fixed defaults, then consumes fields until end of stream, a leading
 * varint length or a caller-given length. Nested messages at fields 1 and 3 are read by their own
 * DeserializeLengthDelimited and merged into an existing object when one is present. Serialize
 * reuses one pooled scratch stream for both nested messages, measuring each before writing its
 * length and bytes.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo {
  public class FetchPublicPlayerInfoResponse : SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Decoded from field 2; UNUSED_SLOT (0) is what a message without field 2 reads as.
    /// </summary>
    public enum CustomError {
      UNUSED_SLOT = 0,
      PLATFORM_NOT_SUPPORTED = 1,
      BUFFER_SLOT_1 = 2,
      BUFFER_SLOT_2 = 3,
      BUFFER_SLOT_3 = 4,
      BUFFER_SLOT_4 = 5,
      BUFFER_SLOT_5 = 6,
      BUFFER_SLOT_6 = 7,
      BUFFER_SLOT_7 = 8,
      BUFFER_SLOT_8 = 9
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }
    public CustomError customError {
      get;
      set;
    }
  
    /// <summary>
    /// Stays null unless field 3 appears, and Serialize omits field 3 while it is null.
    /// </summary>
    public Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection PlayerData { get; set; }
    /// <summary>
    /// Field 4; every Deserialize call first sets it to a fixed ExternalPlatform member, which
    /// stays if the bytes lack the field.
    /// </summary>
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform Platform { get; set; }
    /// <summary>
    /// Reads into this object: customError and Platform are reset, but Header and PlayerData are
    /// merged into if already set.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }
  
    /// <summary>
    /// Read the object from the supplied stream
    /// </summary>
    public static FetchPublicPlayerInfoResponse Deserialize(global::System.IO.Stream stream) {
      var instance = new FetchPublicPlayerInfoResponse();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads a varint length and then exactly that many bytes.
    /// </summary>
    public static FetchPublicPlayerInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      FetchPublicPlayerInfoResponse instance = new FetchPublicPlayerInfoResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads the caller-given number of bytes from the current Position.
    /// </summary>
    public static FetchPublicPlayerInfoResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      FetchPublicPlayerInfoResponse instance = new FetchPublicPlayerInfoResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static FetchPublicPlayerInfoResponse Deserialize(byte[] buffer) {
      FetchPublicPlayerInfoResponse instance = new FetchPublicPlayerInfoResponse();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FetchPublicPlayerInfoResponse Deserialize(byte[] buffer, FetchPublicPlayerInfoResponse instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FetchPublicPlayerInfoResponse Deserialize(global::System.IO.Stream stream, FetchPublicPlayerInfoResponse instance) {
      // Both enum fields get their defaults before the loop, so an omitted field 2 or 4 reads as
      // these values; Header and PlayerData are not reset.
      instance.customError = CustomError.UNUSED_SLOT;
      instance.Platform = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform.FACEBOOK;
      while (true)
      {
        // This overload ends only at end of stream, so any bytes after the message would be parsed
        // as more fields.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        // Single-byte keys are (field << 3) | wire type: 10 (field 1) and 26 (field 3) are
        // length-delimited, while 16 (field 2) and 32 (field 4) are varints.
        switch (keyByte)
        {
          
          case 10:
            // A repeated header merges into the existing one.
            if(instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            // The cast is unchecked, so values beyond the named members stay as unnamed
            // CustomError values.
            instance.customError = (CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            // Like Header, a second field 3 goes to the collection's merge overload with the
            // existing PlayerData instead of replacing it.
            if(instance.PlayerData == null)
              instance.PlayerData = Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.DeserializeLengthDelimited(stream);
            else
              Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.DeserializeLengthDelimited(stream, instance.PlayerData);
            continue;
          case 32:
            // Overrides the default set before the loop; the cast is unchecked, as for
            // customError.
            instance.Platform = (Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        
        // Other keys, including multi-byte ones for field numbers of 16 or more, are decoded here
        // from the byte already read.
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        // Field 0 never appears in valid data, so reading stops with an exception.
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        
        // Unknown fields are skipped by wire type, leaving the stream at the next key.
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
  
    public static FetchPublicPlayerInfoResponse DeserializeLengthDelimited(global::System.IO.Stream stream, FetchPublicPlayerInfoResponse instance) {
      instance.customError = CustomError.UNUSED_SLOT;
      instance.Platform = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform.FACEBOOK;
      // Absolute end position: a prefix of 30 that leaves Position at 2 gives limit 32.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Reaching limit exactly finishes the message; passing it means some field claimed more
        // bytes than the message has.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // Hitting end of stream before limit is reported as EndOfStreamException.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        
        switch (keyByte)
        {
          
          case 10:
            if(instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.customError = (CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if(instance.PlayerData == null)
              instance.PlayerData = Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.DeserializeLengthDelimited(stream);
            else
              Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.DeserializeLengthDelimited(stream, instance.PlayerData);
            continue;
          case 32:
            instance.Platform = (Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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

    public static FetchPublicPlayerInfoResponse DeserializeLength(global::System.IO.Stream stream, int length, FetchPublicPlayerInfoResponse instance) {
      instance.customError = CustomError.UNUSED_SLOT;
      instance.Platform = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform.FACEBOOK;
      // Limit comes from the caller's length, e.g. Position 10 and length 4 end at 14.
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
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.customError = (CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if(instance.PlayerData == null)
              instance.PlayerData = Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.DeserializeLengthDelimited(stream);
            else
              Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.DeserializeLengthDelimited(stream, instance.PlayerData);
            continue;
          case 32:
            instance.Platform = (Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatform) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
   
     

    public static void Serialize(global::System.IO.Stream stream, FetchPublicPlayerInfoResponse instance) {
      // Pooled scratch buffer shared by both nested fields; each is serialized into it to learn
      // its size before its length prefix is written.
      global::System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      
      // Header is required and is checked before any output.
      if(instance.Header == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
      
      stream.WriteByte(10);
      msField.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
      
      // Key 10, a varint length and then the buffered header bytes, so a 3-byte header gives 10,
      // 03 and three bytes.
      uint keyHeader = (uint)msField.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, keyHeader);
      msField.WriteTo(stream);
      
      // customError is written even at zero.
      stream.WriteByte((byte)16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
      if (instance.PlayerData != null)
      {
        stream.WriteByte((byte)26);
        // Clearing the buffer lets PlayerData reuse it, since WriteTo has already copied the
        // header bytes into stream.
        msField.SetLength(0);
        Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo.PublicPlayerInfoCollection.Serialize(msField, instance.PlayerData);
        // Same length-then-bytes layout as the header, under key 26.
        uint keyPlayerData = (uint)msField.Length;
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, keyPlayerData);
        msField.WriteTo(stream);
      }
      
      // Platform is written unconditionally after PlayerData, which keeps the field order 1, 2, 3,
      // 4.
      stream.WriteByte((byte)32);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.Platform);
      // Returns the scratch buffer to the pool for later Serialize calls.
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(FetchPublicPlayerInfoResponse instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        // ToArray gives just the written bytes.
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, FetchPublicPlayerInfoResponse instance) {
      // Building the bytes first supplies the length for the varint prefix.
      byte[] protobuf = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobuf.Length);
      stream.Write(protobuf, 0, protobuf.Length);
    }
  
  }
  
}
