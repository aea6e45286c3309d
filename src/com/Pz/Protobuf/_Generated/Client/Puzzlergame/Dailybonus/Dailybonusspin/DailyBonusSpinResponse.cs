/*
 * Reads and writes a response message with a nested response header, an error code enum, a
 * repeated list of integer ids and two optional nested messages. Each deserializer first resets
 * the error code and makes sure the id list exists. It then loops over one-byte keys until end of
 * stream, a varint length prefix or a length the caller gives, sending nested fields to their own
 * length-delimited readers and appending ids to the list. Serialize writes the fields in
 * field-number order. It reuses one pooled scratch stream to size each nested message before
 * writing that message's length and bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Dailybonus.Dailybonusspin {
  public class DailyBonusSpinResponse : pb::IProtoBuf {
    public DailyBonusSpinResponse() {}
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; } // Response header

    /// <summary>
    /// Values travel as varints; zero is also what every deserializer resets to, so a message
    /// without field 2 reads as NO_FREE_SPIN.
    /// </summary>
    public enum CustomError {
      NO_FREE_SPIN = 0, // The user has no free spin
      NOT_ENOUGH_CURRENCY = 1, // The user does not have enough gems for another spin
      BUFFER_SLOT_1 = 2,
      BUFFER_SLOT_2 = 3,
      BUFFER_SLOT_3 = 4,
      BUFFER_SLOT_4 = 5,
      BUFFER_SLOT_5 = 6,
      BUFFER_SLOT_6 = 7,
      BUFFER_SLOT_7 = 8,
      BUFFER_SLOT_8 = 9
    }

    /// <summary>
    /// This is the field read with key 16, and Serialize writes it on every call.
    /// </summary>
    public CustomError customError { get; set; }

    /// <summary>
    /// Reads only ever append to this list; on a new instance it stays null until a deserializer or
    /// the caller sets it.
    /// </summary>
    public List<int> WonBundleIds { get; set; }

    public Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus NewDailyBonus { get; set; }

    public Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail CurrencyFlow { get; set; }

    /// <summary>
    /// Merges into this instance, so ids already in WonBundleIds stay and the new ones are added
    /// after them.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }

    #region Deserialization

    public static DailyBonusSpinResponse Deserialize(global::System.IO.Stream stream) {
      var instance = new DailyBonusSpinResponse();
      Deserialize(stream, instance);
      return instance;
    }

    public static DailyBonusSpinResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new DailyBonusSpinResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static DailyBonusSpinResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new DailyBonusSpinResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static DailyBonusSpinResponse Deserialize(byte[] buffer) {
      var instance = new DailyBonusSpinResponse();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    public static DailyBonusSpinResponse Deserialize(byte[] buffer, DailyBonusSpinResponse instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// When an instance is reused, new ids are appended after any already in WonBundleIds, while
    /// customError is reset to zero first, so only the list and the nested messages carry over from
    /// an earlier read.
    /// </summary>
    public static DailyBonusSpinResponse Deserialize(global::System.IO.Stream stream, DailyBonusSpinResponse instance) {
      // Resetting here makes an absent field 2 read as zero instead of keeping an earlier value.
      instance.customError = CustomError.NO_FREE_SPIN;
      // Creating the list up front lets the key 24 case add without a null check, and an empty
      // message leaves it empty rather than null.
      if(instance.WonBundleIds == null)
        instance.WonBundleIds = new List<int>();
      while(true)
      {
        int key = stream.ReadByte();
        switch(key){
          case -1: 
            return instance;
          case 10:
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          // Key 16 is field 2 with varint wire type.
          case 16:
            instance.customError = (CustomError) pb::ProtocolParser.ReadUInt64(stream); continue;
          // Key 24 is field 3 as a single unpacked varint, and each occurrence adds one id. The
          // 64-bit value is truncated to int, so a negative id written as 18446744073709551615
          // reads back as -1.
          case 24:
            instance.WonBundleIds.Add((int) pb::ProtocolParser.ReadUInt64(stream));
            continue;
          // Key 34 is field 4, length-delimited, merged into any existing object.
          case 34:
            if (instance.NewDailyBonus == null)
              instance.NewDailyBonus = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.DeserializeLengthDelimited(stream, instance.NewDailyBonus);
            continue;
          // Key 42 is field 5, handled the same way as field 4.
          case 42:
            if (instance.CurrencyFlow == null)
              instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            continue;
          default:
            // Finishes decoding a multi-byte key so the value of an unknown field can be skipped.
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }

    public static DailyBonusSpinResponse DeserializeLengthDelimited(global::System.IO.Stream stream, DailyBonusSpinResponse instance) {
      instance.customError = CustomError.NO_FREE_SPIN;
      if(instance.WonBundleIds == null)
        instance.WonBundleIds = new List<int>();
      // Turns the varint size prefix into an absolute end offset by adding the current Position.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        // A zero-length message returns here with the list created and customError at zero.
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int key = stream.ReadByte();
        // End of stream before the limit means the message is cut short.
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch(key){
          case 10:
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.customError = (CustomError) pb::ProtocolParser.ReadUInt64(stream); continue;
          case 24:
            instance.WonBundleIds.Add((int) pb::ProtocolParser.ReadUInt64(stream));
            continue;
          case 34:
            if (instance.NewDailyBonus == null)
              instance.NewDailyBonus = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.DeserializeLengthDelimited(stream, instance.NewDailyBonus);
            continue;
          case 42:
            if (instance.CurrencyFlow == null)
              instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            continue;
          default:
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }

    public static DailyBonusSpinResponse DeserializeLength(global::System.IO.Stream stream, int length, DailyBonusSpinResponse instance) {
      instance.customError = CustomError.NO_FREE_SPIN;
      if(instance.WonBundleIds == null)
        instance.WonBundleIds = new List<int>();
      // The caller gives the size; for example, Position 0 and length 12 stop reading at offset
      // 12.
      long limit = stream.Position + length;
      while(true)
      {
        if (stream.Position >= limit)
        {
          if (stream.Position == limit)
            return instance;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int key = stream.ReadByte();
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch(key){
          case 10:
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.customError = (CustomError) pb::ProtocolParser.ReadUInt64(stream); continue;
          case 24:
            instance.WonBundleIds.Add((int) pb::ProtocolParser.ReadUInt64(stream));
            continue;
          case 34:
            if (instance.NewDailyBonus == null)
              instance.NewDailyBonus = Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.DeserializeLengthDelimited(stream, instance.NewDailyBonus);
            continue;
          case 42:
            if (instance.CurrencyFlow == null)
              instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
            continue;
          default:
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }
    #endregion


    #region Serialize

    public byte[] ToBytes() { return SerializeToBytes(this); }

    public static void Serialize(global::System.IO.Stream stream, DailyBonusSpinResponse instance) {
      // One scratch stream is popped here and reused for the header and both optional messages,
      // cleared each time with SetLength(0).
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // The header is required, so an instance without one cannot be serialized.
      if (instance.Header == null) throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      msField_Header.SetLength(0);
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField_Header, instance.Header);
      uint length_Header = (uint)msField_Header.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length_Header);
      msField_Header.WriteTo(stream);
      // Field 2 is written even at its zero value, so it always appears in the output.
      stream.WriteByte(16);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.customError);
      // Each id gets its own key 24 rather than one packed block, and a null list writes nothing
      // for field 3. A negative id becomes a ten-byte varint because it is widened to ulong first.
      if (instance.WonBundleIds != null)
        foreach (int i in instance.WonBundleIds)
        {
          stream.WriteByte(24);
          pb::ProtocolParser.WriteUInt64(stream, (ulong)i);
        }
      
      // Optional: omitted entirely when null, and a reader then leaves that property as it was.
      if (instance.NewDailyBonus != null)
      {
        stream.WriteByte(34);
        // Clears the header bytes still in the scratch stream so the length measured below covers
        // only this message.
        msField_Header.SetLength(0);
        Com.Elroria.Echaplatformserver.Protobuf.Gamestate.DailyBonus.Serialize(msField_Header, instance.NewDailyBonus);
        uint length_NewDailyBonus = (uint)msField_Header.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length_NewDailyBonus);
        msField_Header.WriteTo(stream);
      }

      // Also optional, and written through the same cleared scratch stream as field 4.
      if (instance.CurrencyFlow != null)
      {
        stream.WriteByte(42);
        msField_Header.SetLength(0);
        Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.Serialize(msField_Header, instance.CurrencyFlow);
        uint length_CurrencyFlow = (uint)msField_Header.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, length_CurrencyFlow);
        msField_Header.WriteTo(stream);
      }

      // Returns the scratch stream to the shared stack for the next caller.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Header);
    }


    /// <summary>
    /// ToArray copies the memory stream's contents into a new array, so the caller owns the result.
    /// </summary>
    public static byte[] SerializeToBytes(DailyBonusSpinResponse instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, DailyBonusSpinResponse instance) {
      // Serializes to a temporary array first so the varint length can be written ahead of the
      // body.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion

  }
  
}
#endregion

#pragma warning restore 1591, 0612, 3021
