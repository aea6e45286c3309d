/*
 * Maps a three-field message between protocol buffer wire bytes and a plain object: a required
 * nested response header at field 1, a customError varint at field 2 and a string PackageList at
 * field 3. The Deserialize overloads funnel into three loops that share one field switch and
 * differ only in where they stop: at end of stream, at the end given by a varint length prefix
 * read first, or at the end given by a length the caller passes in. Each loop matches the common
 * single-byte keys directly and hands any other key to ProtocolParser to be parsed and skipped.
 * Serialize borrows a scratch MemoryStream from ProtocolParser.Stack to measure the header before
 * writing it, and SerializeToBytes and SerializeLengthDelimited build on Serialize.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Facebookpaymentpackagelist {
  public class FacebookPaymentPackageListResponse : SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Values decoded from field 2; the zero member is assigned before each read, so a message
    /// without field 2 reads as SHOP_IS_UNAVAILABLE.
    /// </summary>
    public enum CustomError {
      SHOP_IS_UNAVAILABLE = 0,
      BUFFER_SLOT_1 = 1,
      BUFFER_SLOT_2 = 2,
      BUFFER_SLOT_3 = 3,
      BUFFER_SLOT_4 = 4,
      BUFFER_SLOT_5 = 5,
      BUFFER_SLOT_6 = 6,
      BUFFER_SLOT_7 = 7,
      BUFFER_SLOT_8 = 8,
      BUFFER_SLOT_9 = 9
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }
    public CustomError customError {
      get;
      set;
    }
  
    public string PackageList { get; set; }
    /// <summary>
    /// Fills this same instance from the buffer, so fields missing from the bytes keep what the
    /// object already held, except customError, which is reset to zero.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }
  
    /// <summary>
    /// Read the object from the supplied stream
    /// </summary>
    public static FacebookPaymentPackageListResponse Deserialize(global::System.IO.Stream stream) {
      var instance = new FacebookPaymentPackageListResponse();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message body, the layout SerializeLengthDelimited
    /// writes.
    /// </summary>
    public static FacebookPaymentPackageListResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      FacebookPaymentPackageListResponse instance = new FacebookPaymentPackageListResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    /// <summary>
    /// Reads exactly length bytes from the current position, so the stream must support Position.
    /// </summary>
    public static FacebookPaymentPackageListResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      FacebookPaymentPackageListResponse instance = new FacebookPaymentPackageListResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static FacebookPaymentPackageListResponse Deserialize(byte[] buffer) {
      FacebookPaymentPackageListResponse instance = new FacebookPaymentPackageListResponse();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FacebookPaymentPackageListResponse Deserialize(byte[] buffer, FacebookPaymentPackageListResponse instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static FacebookPaymentPackageListResponse Deserialize(global::System.IO.Stream stream, FacebookPaymentPackageListResponse instance) {
      // If field 2 is absent, customError stays at this zero member; Header and PackageList are
      // not reset, so on a reused instance they keep earlier values unless the bytes overwrite
      // them.
      instance.customError = CustomError.SHOP_IS_UNAVAILABLE;
      while (true)
      {
        // End of stream is the only stop for this overload, so any bytes after the message would
        // be parsed as more fields.
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        
        // Key bytes are (field << 3) | wire type: 10 is field 1 length-delimited, 16 is field 2
        // varint and 26 is field 3 length-delimited, so these fields skip full key parsing.
        switch (keyByte)
        {
          
          case 10:
            // A repeated field 1 merges into the existing header rather than replacing it.
            if(instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            // The varint is cast without a range check, so a value such as 12 is stored as an
            // unnamed CustomError.
            instance.customError = (CustomError) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            // A repeated field 3 overwrites the earlier value, so the last occurrence wins.
            instance.PackageList = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
        }
        
        // Any other key, including multi-byte keys for field numbers 16 and up, is decoded here;
        // its first byte was already consumed, so it is passed in.
        SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint field = key.Field;
        // Field number 0 cannot occur in valid protocol buffer data, so the input is treated as
        // corrupt.
        if (field == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        
        // Unknown fields are skipped by wire type, so data carrying fields this class does not
        // know still parses.
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      
      return instance;
    }
  
    public static FacebookPaymentPackageListResponse DeserializeLengthDelimited(global::System.IO.Stream stream, FacebookPaymentPackageListResponse instance) {
      instance.customError = CustomError.SHOP_IS_UNAVAILABLE;
      // limit becomes an absolute stream position: a prefix of 7 that leaves Position at 1 gives
      // limit 8.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Landing exactly on limit ends the message; overshooting means a field's length ran past
        // the declared size.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        
        // Running out of bytes before limit is an error here, unlike in the unbounded overload.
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
            instance.PackageList = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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

    public static FacebookPaymentPackageListResponse DeserializeLength(global::System.IO.Stream stream, int length, FacebookPaymentPackageListResponse instance) {
      instance.customError = CustomError.SHOP_IS_UNAVAILABLE;
      // Same bounded loop as the length-delimited form, but the caller supplies the byte count,
      // e.g. Position 20 and length 5 give limit 25.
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
            instance.PackageList = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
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
   
     

    public static void Serialize(global::System.IO.Stream stream, FacebookPaymentPackageListResponse instance) {
      // Scratch buffer from ProtocolParser's shared pool, used to learn the nested header's size
      // before its length prefix is written; it is pushed back at the end.
      global::System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      
      // Header is required, and a missing one throws before anything is written to stream.
      if(instance.Header == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
      
      stream.WriteByte(10);
      // Clears bytes left in the pooled buffer from an earlier use.
      msField.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField, instance.Header);
      
      // The header's size is known only after it is serialized, so its length prefix goes out
      // first and the buffered bytes follow, e.g. a 4-byte header yields 10, 04 and then the four
      // bytes.
      uint keyHeader = (uint)msField.Length;
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, keyHeader);
      msField.WriteTo(stream);
      
      // customError is written even when it is the zero member.
      stream.WriteByte((byte)16);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
      // A null PackageList is omitted, while an empty string is still written as key 26 with
      // length 0.
      if (instance.PackageList != null)
      {
        stream.WriteByte((byte)26);
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.PackageList));
      }
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(FacebookPaymentPackageListResponse instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        // ToArray copies only the bytes written, not the MemoryStream's spare capacity.
        return ms.ToArray();
      }
    }
    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, FacebookPaymentPackageListResponse instance) {
      // Serializes to an array first so the total length is known for the varint prefix that
      // DeserializeLengthDelimited reads back.
      byte[] protobuf = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)protobuf.Length);
      stream.Write(protobuf, 0, protobuf.Length);
    }
  
  }
  
}
