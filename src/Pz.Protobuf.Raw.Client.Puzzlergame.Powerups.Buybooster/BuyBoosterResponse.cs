/*
 * Maps a booster purchase response to and from the protobuf wire format. The message holds a
 * required response header, a custom error code, an optional currency-flow detail and a repeated
 * list of owned boosters. Three decoders share one field switch and differ only in how they find
 * the end of the message: end of stream, a varint length prefix read from the stream, or a
 * caller-supplied length. The static factory and byte-array overloads all lead into them. Encoding
 * writes each nested message into a scratch stream borrowed from ProtocolParser.Stack, so that its
 * length can be written before its bytes.
 */
#pragma warning disable 1591, 0612, 0618, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybooster {
  /// <summary>
  /// Satisfies IProtoBuf through ToObject and ToBytes, which hand off to the static decoders and
  /// encoder below.
  /// </summary>
  public class BuyBoosterResponse : pb::IProtoBuf {

    #region Properties

    /// <summary>Default value is null</summary>
    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

    /// <summary>
    /// These numeric values are what field 2 carries on the wire. Decoding resets the property to
    /// INVALID_ID (0) before reading, so a message without field 2 yields INVALID_ID.
    /// </summary>
    public enum CustomError {
      INVALID_ID = 0,
      NOT_ENOUGH_CURRENCY = 1,
      NOT_BUYABLE = 2,
      BUFFER_SLOT_2 = 3,
      BUFFER_SLOT_3 = 4,
      BUFFER_SLOT_4 = 5,
      BUFFER_SLOT_5 = 6,
      BUFFER_SLOT_6 = 7,
      BUFFER_SLOT_7 = 8,
      BUFFER_SLOT_8 = 9
    }
    /// <summary>Default value is Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybooster.BuyBoosterResponse.CustomError.INVALID_ID</summary>
    public BuyBoosterResponse.CustomError customError { get; set; }

    /// <summary>Default value is null</summary>
    public global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail CurrencyFlow { get; set; }

    /// <summary>
    /// Has no initializer. The decoders create an empty list when it is null, and the encoder skips
    /// it when null, so a null list and an empty list encode to the same bytes.
    /// </summary>
    public List<global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster> OwnedBoosters { get; set; }
    #endregion

    /// <summary>
    /// Decodes buffer into this same object rather than a new one. Header and CurrencyFlow are
    /// passed to their own decoders as existing instances, and boosters are appended to the current
    /// list.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    /// <summary>
    /// Reads until the stream reports end, so the stream must hold exactly one message and no
    /// trailing data.
    /// </summary>
    public static BuyBoosterResponse Deserialize(Stream stream) {
      BuyBoosterResponse instance = new BuyBoosterResponse();
      Deserialize(stream, instance);
      return instance;
    }

    /// <summary>
    /// Expects a varint byte count before the message body, which is the form
    /// SerializeLengthDelimited writes.
    /// </summary>
    public static BuyBoosterResponse DeserializeLengthDelimited(Stream stream) {
      BuyBoosterResponse instance = new BuyBoosterResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static BuyBoosterResponse DeserializeLength(Stream stream, int length) {
      BuyBoosterResponse instance = new BuyBoosterResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    /// <summary>
    /// Wraps buffer in a MemoryStream and decodes to its end, so the whole array is treated as one
    /// message.
    /// </summary>
    public static BuyBoosterResponse Deserialize(byte[] buffer) {
      BuyBoosterResponse instance = new BuyBoosterResponse();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static BuyBoosterResponse Deserialize(byte[] buffer, BuyBoosterResponse instance) {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads one key byte at a time and switches on it. Each case label is a complete one-byte key,
    /// (field number &lt;&lt; 3) | wire type. For example, 26 = (3 &lt;&lt; 3) | 2 is field 3,
    /// length-delimited.
    /// </summary>
    public static BuyBoosterResponse Deserialize(Stream stream, BuyBoosterResponse instance) {
      // Only customError is reset. On a reused instance, Header, CurrencyFlow and existing
      // boosters remain unless the input overwrites or extends them.
      instance.customError = BuyBoosterResponse.CustomError.INVALID_ID;
      // Ensures case 34 has a list to append to. An existing list is kept and is not cleared.
      if(instance.OwnedBoosters == null)
        instance.OwnedBoosters = new List<global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>();
      while(true)
      {
        int keyByte = stream.ReadByte();
        // End of stream is the only normal exit for this overload.
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 10:
            // A repeated field 1 is passed to the header decoder together with the header already
            // decoded, instead of replacing it.
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            // Field 2 is a varint. The number is cast to the enum whether or not it has a named
            // member.
            instance.customError = (BuyBoosterResponse.CustomError) pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if (instance.CurrencyFlow == null) {
              instance.CurrencyFlow = global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            }
            continue;
          case 34:
            // Each occurrence of key 34 is one booster with its own length prefix, appended in
            // wire order.
            instance.OwnedBoosters.Add(global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.DeserializeLengthDelimited(stream));
            continue;
          default:
            // Unknown fields land here, including any key whose varint spans more than one byte.
            // ReadKey completes the key from the first byte already read.
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            // Field number 0 is not valid in protobuf, so a zero field signals corrupt or
            // misaligned input.
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            // Unknown fields are skipped according to their wire type and dropped, so re-encoding
            // does not write them back.
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Handles fields the same way as Deserialize(Stream, instance), but is bounded by a length
    /// prefix so the message can sit inside a larger stream.
    /// </summary>
    public static BuyBoosterResponse DeserializeLengthDelimited(Stream stream, BuyBoosterResponse instance) {
      instance.customError = BuyBoosterResponse.CustomError.INVALID_ID;
      if(instance.OwnedBoosters == null)
        instance.OwnedBoosters = new List<global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>();
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      // limit is an absolute stream position. For example, a prefix of 5 that leaves the stream at
      // position 1 gives limit 6. This relies on the stream reporting Position.
      limit += stream.Position;
      while(true)
      {
        // Reaching exactly limit ends the message. Passing it means a field read consumed bytes
        // beyond this message, which is reported as an error.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // Running out of input before limit means a truncated message, unlike the unbounded
        // overload, where end of stream is the normal exit.
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.customError = (BuyBoosterResponse.CustomError) pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if (instance.CurrencyFlow == null) {
              instance.CurrencyFlow = global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            }
            continue;
          case 34:
            instance.OwnedBoosters.Add(global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.DeserializeLengthDelimited(stream));
            continue;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }

    public static BuyBoosterResponse DeserializeLength(Stream stream, int length, BuyBoosterResponse instance) {
      instance.customError = BuyBoosterResponse.CustomError.INVALID_ID;
      if(instance.OwnedBoosters == null)
        instance.OwnedBoosters = new List<global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>();
      // Identical to the length-delimited overload, except that the caller supplies the byte count
      // instead of the stream.
      long limit = stream.Position + length;
      while(true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            break;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.customError = (BuyBoosterResponse.CustomError) pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if (instance.CurrencyFlow == null) {
              instance.CurrencyFlow = global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            }
            continue;
          case 34:
            instance.OwnedBoosters.Add(global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.DeserializeLengthDelimited(stream));
            continue;
          default:
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }


    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Writes fields in field-number order. Header is mandatory, and a null Header throws.
    /// </summary>
    public static void Serialize(Stream stream, BuyBoosterResponse instance) {
      // msField0 is a scratch stream taken from the shared ProtocolParser.Stack and pushed back at
      // the end. It is reused for every nested message.
      var msField0 = pb::ProtocolParser.Stack.Pop();
      if(instance.Header == null) {
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      }
      stream.WriteByte(10);
      // Truncating the scratch stream before each nested message keeps earlier contents from being
      // counted or copied again.
      msField0.SetLength(0);
      global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField0, instance.Header);
      // The nested message is encoded first so its byte count is known before the length prefix is
      // written.
      uint sizeHeader = (uint)msField0.Length;
      pb::ProtocolParser.WriteUInt32(stream, sizeHeader);
      msField0.WriteTo(stream);
      // customError is written every time, including when it is INVALID_ID.
      stream.WriteByte(16);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
      // CurrencyFlow is optional and is emitted only when set.
      if(instance.CurrencyFlow != null) {
        stream.WriteByte(26);
        msField0.SetLength(0);
        global::Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.Serialize(msField0, instance.CurrencyFlow);
        uint sizeCurrencyFlow = (uint)msField0.Length;
        pb::ProtocolParser.WriteUInt32(stream, sizeCurrencyFlow);
        msField0.WriteTo(stream);
      }
      if(instance.OwnedBoosters != null)
      {
        foreach(var i in instance.OwnedBoosters)
        {
          // Each booster gets its own key and length prefix, so one field-4 entry is written per
          // list element.
          stream.WriteByte(34);
          msField0.SetLength(0);
          global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.Serialize(msField0, i);
          uint size = (uint)msField0.Length;
          pb::ProtocolParser.WriteUInt32(stream, size);
          msField0.WriteTo(stream);
        }
      }
      pb::ProtocolParser.Stack.Push(msField0);
    }

    /// <summary>
    /// Encodes into a fresh MemoryStream and returns its contents without any length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(BuyBoosterResponse instance) {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Encodes the whole message first to learn its size, then writes that size as a varint
    /// followed by the bytes. DeserializeLengthDelimited reads this form.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, BuyBoosterResponse instance) {
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}

#endregion
#pragma warning restore 1591, 0612, 3021
