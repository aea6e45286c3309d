/*
 * Maps a payment message to and from the protocol buffer wire format: a required type string as
 * field 1, a repeated list of PaymentDetail entries as field 2 and an optional CurrencyFlowDetail
 * as field 3. The three stream readers share the same field switch and differ only in where they
 * stop: at end of stream, at a varint length prefix, or at a length the caller gives. The other
 * Deserialize overloads create an instance or wrap a byte array and then call one of these
 * readers. On writing, each nested message is first serialized into a scratch stream so that its
 * length can be written before it.
 */
namespace Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper {
  public class Payment : SilentOrbit.ProtocolBuffers.IProtoBuf {
    
    public Payment() {}
    
    public string PaymentType {
      get;
      set;
    }
    
    public System.Collections.Generic.List<PaymentDetail> Details {
      get;
      set;
    }
    
    public CurrencyFlowDetail CurrencyFlow {
      get;
      set;
    }
    
    /// <summary>
    /// Merges the buffer into this instance instead of building a fresh object, so existing Details
    /// are kept and the new entries are appended after them.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer) {
      return Deserialize(buffer, this);
    }
    
    public static Payment Deserialize (System.IO.Stream stream) {
      Payment instance = new Payment();
      Deserialize(stream, instance);
      return instance;
    }
    
    public static Payment DeserializeLengthDelimited (System.IO.Stream stream) {
      Payment instance = new Payment();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    
    public static Payment DeserializeLength (System.IO.Stream stream, int length) {
      Payment instance = new Payment();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    
    public static Payment Deserialize (byte[] buffer) {
      Payment instance = new Payment();
      using (var ms = new System.IO.MemoryStream(buffer))
      Deserialize(ms, instance);
      return instance;
    }
    
    public static Payment Deserialize (byte[] buffer, Payment instance) {
      using (var ms = new System.IO.MemoryStream(buffer))
      Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads fields until ReadByte returns -1, so everything left in the stream is taken as one
    /// message. Deserializing into an existing instance appends to Details and merges into
    /// CurrencyFlow rather than replacing them. The presence of PaymentType is not checked, so a
    /// message without field 1 leaves it null, and a later Serialize of that instance throws.
    /// </summary>
    public static Payment Deserialize (System.IO.Stream stream, Payment instance) {
      if (instance.Details == null)
        instance.Details = new System.Collections.Generic.List<PaymentDetail>();
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // Each case is a whole one-byte key, (field << 3) | wire type: 10, 18 and 26 are fields 1,
        // 2 and 3 with wire type 2 (length-delimited). A known field sent with another wire type,
        // such as 8 for field 1, matches no case and is skipped below.
        switch (keyByte)
        {
          case 10:
          {
            instance.PaymentType = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 18:
          {
            // Each occurrence of field 2 adds one entry, so the list keeps the order in which
            // entries appear on the wire.
            instance.Details.Add(PaymentDetail.DeserializeLengthDelimited(stream));
            continue;
          }
          case 26:
          {
            // A second field 3 is merged into the object that is already there rather than
            // replacing it.
            if (instance.CurrencyFlow == null)
            {
              instance.CurrencyFlow = CurrencyFlowDetail.DeserializeLengthDelimited(stream);
              continue;
            }
            CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            continue;
          }
        }
        // Any unmatched key is decoded starting from the byte already read, and its value is
        // skipped. This includes multi-byte keys for field numbers of 16 and up. Unknown fields
        // therefore do not stop parsing.
        var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        uint fieldId = key.Field;
        if (fieldId == 0)
          throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
        continue;
      }
      return instance;
    }
    
    public static Payment DeserializeLengthDelimited (System.IO.Stream stream, Payment instance) {
      if (instance.Details == null)
        instance.Details = new System.Collections.Generic.List<PaymentDetail>();
      // The limit is the varint length plus the position after the prefix. For example, a prefix
      // of 5 read from position 0 leaves the stream at position 1, so reading stops at 6.
      long limit = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true)
      {
        // Landing exactly on the limit ends the message. Going past it means a nested value ran
        // over the declared length, and the method throws.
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
            instance.PaymentType = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 18:
          {
            instance.Details.Add(PaymentDetail.DeserializeLengthDelimited(stream));
            continue;
          }
          case 26:
          {
            if (instance.CurrencyFlow == null)
            {
              instance.CurrencyFlow = CurrencyFlowDetail.DeserializeLengthDelimited(stream);
              continue;
            }
            CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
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
    
    public static Payment DeserializeLength (System.IO.Stream stream, int length, Payment instance) {
      if (instance.Details == null)
        instance.Details = new System.Collections.Generic.List<PaymentDetail>();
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
            instance.PaymentType = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          }
          case 18:
          {
            instance.Details.Add(PaymentDetail.DeserializeLengthDelimited(stream));
            continue;
          }
          case 26:
          {
            if (instance.CurrencyFlow == null)
            {
              instance.CurrencyFlow = CurrencyFlowDetail.DeserializeLengthDelimited(stream);
              continue;
            }
            CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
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
    /// Writes field 1, then each Details entry in list order, then CurrencyFlow, each preceded by
    /// its one-byte key. A null Details or CurrencyFlow writes nothing for that field. A null
    /// PaymentType throws before any byte reaches the stream.
    /// </summary>
    public static void Serialize (System.IO.Stream stream, Payment instance) {
      // PaymentDetail.Serialize pops its own scratch stream, so serializing a nested entry does
      // not overwrite this one.
      var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.PaymentType == null)
        throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("PaymentType is required by the proto specification.");
      stream.WriteByte(10);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.PaymentType));
      if (instance.Details != null)
      {
        foreach (var element in instance.Details)        {
          stream.WriteByte(18);
          // Clears the bytes left by the previous entry so that each written length covers only
          // the current entry.
          msField.SetLength(0);
          PaymentDetail.Serialize(msField, element);
          var msArr = msField.ToArray();
          // The length has to be known before the nested bytes are written. For example, a 7-byte
          // detail is written as 18, then 7, then its 7 bytes.
          uint msLen = (uint)msArr.Length;
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
          stream.Write(msArr, 0 , msArr.Length);
        }
      }
      if (instance.CurrencyFlow != null)
      {
        stream.WriteByte(26);
        msField.SetLength(0);
        CurrencyFlowDetail.Serialize(msField, instance.CurrencyFlow);
        var msArr = msField.ToArray();
        uint msLen = (uint)msArr.Length;
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msLen);
        stream.Write(msArr, 0 , msArr.Length);
      }
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
    }
    
    public static byte[] SerializeToBytes (Payment instance) {
      using (var ms = new System.IO.MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    
    /// <summary>
    /// Writes a varint byte count followed by the message, which is the form
    /// DeserializeLengthDelimited reads back.
    /// </summary>
    public static void SerializeLengthDelimited (System.IO.Stream stream, Payment instance) {
      byte[] buffer = SerializeToBytes(instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
}
