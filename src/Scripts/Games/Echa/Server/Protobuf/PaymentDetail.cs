/*
 * Maps one payment detail entry to and from protocol buffer bytes: a required Type string as field
 * 1, and two int values, Id and Amount, as varint fields 2 and 3. Payment reads each entry through
 * DeserializeLengthDelimited and writes it through Serialize into a scratch stream, then adds the
 * length prefix itself. The readers share one field switch and differ only in their stop
 * condition: end of stream, a length prefix, or a given length.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper {
  public class PaymentDetail : SilentOrbit.ProtocolBuffers.IProtoBuf {
    
    public PaymentDetail() {}
    
    public string Type {
      get;
      set;
    }
    
    public int Id {
      get;
      set;
    }
    
    public int Amount {
      get;
      set;
    }
    
    /// <summary>
    /// Merges into this instance, so fields missing from the buffer keep their current values.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer) {
      return Deserialize(buffer, this);
    }
    
    public static PaymentDetail Deserialize (System.IO.Stream stream) {
      PaymentDetail instance = new PaymentDetail();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static PaymentDetail DeserializeLengthDelimited (System.IO.Stream stream) {
      PaymentDetail instance = new PaymentDetail();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static PaymentDetail DeserializeLength (System.IO.Stream stream, int length) {
      PaymentDetail instance = new PaymentDetail();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static PaymentDetail Deserialize (byte[] buffer) {
      PaymentDetail instance = new PaymentDetail();
      using (var ms = new System.IO.MemoryStream(buffer))
      Deserialize(ms, instance);
      return instance;
    }
    
    public static PaymentDetail Deserialize (byte[] buffer, PaymentDetail instance) {
      using (var ms = new System.IO.MemoryStream(buffer))
      Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads until the stream ends. The presence of Type is not checked, so a buffer without field
    /// 1 leaves it null, and a later Serialize of that instance throws.
    /// </summary>
    public static PaymentDetail Deserialize (System.IO.Stream stream, PaymentDetail instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // Key 10 is field 1 as length-delimited data, while 16 and 24 are fields 2 and 3 as
        // varints. When a field appears more than once, the later value overwrites the earlier
        // one.
        switch (keyByte)
        {
          case 10:
          {
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 16:
          {
            // The varint is read as 64 bits and cast back to int, which undoes the sign extension
            // done when writing. For example, -1 is written as 0xFFFFFFFFFFFFFFFF, a ten-byte
            // varint, and casts back to -1. A value outside the int range keeps only its low 32
            // bits.
            instance.Id = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 24:
          {
            instance.Amount = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
        // Any other key is decoded and skipped, whether it is an unknown field or a known field
        // with a different wire type. A field number of 0 is never valid and throws.
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if (fieldId == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }
    
    public static PaymentDetail DeserializeLengthDelimited (System.IO.Stream stream, PaymentDetail instance) {
      // Payment calls this with the stream on the entry's length prefix. The loop stops exactly at
      // the prefix end plus that length, which leaves the stream on the next Payment key.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Overshooting means a value crossed the entry boundary, and the method throws. Reaching
        // the end of the stream first throws EndOfStreamException.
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
          case 10:
          {
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 16:
          {
            instance.Id = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 24:
          {
            instance.Amount = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
    
    public static PaymentDetail DeserializeLength (System.IO.Stream stream, int length, PaymentDetail instance) {
      // The byte count comes from the caller, and no prefix is read from the stream.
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
          case 10:
          {
            instance.Type = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 16:
          {
            instance.Id = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 24:
          {
            instance.Amount = (int) SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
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
    
    /// <summary>
    /// All three fields are always written, even when Id or Amount is zero. For example, Type "A",
    /// Id 1 and Amount 5 give the seven bytes 10, 1, 65, 16, 1, 24, 5.
    /// </summary>
    public static void Serialize (System.IO.Stream stream, PaymentDetail instance) {
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Type == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Type is required by the proto specification.");
      stream.WriteByte(10);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Type));
      stream.WriteByte(16);
      // Casting a negative int to ulong sign-extends it, so every negative Id or Amount takes ten
      // bytes.
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Id);
      stream.WriteByte(24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong) instance.Amount);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes (PaymentDetail instance) {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Produces the same length-then-body layout that Payment builds by hand from its scratch
    /// stream.
    /// </summary>
    public static void SerializeLengthDelimited (System.IO.Stream stream, PaymentDetail instance) {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
