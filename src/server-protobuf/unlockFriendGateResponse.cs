/*
 * Reads and writes the reply to a friend gate unlock: a response header, an error code enum, and
 * an optional nested currency-flow record. Every parse loop first resets the error code to its
 * zero member, then dispatches on tag bytes 10, 16 and 26 and skips unknown fields. The remaining
 * overloads wrap a byte array in a MemoryStream or create a new instance, then delegate. Serialize
 * requires the header, emits the error code every time, and emits the currency flow only when it
 * is set. It measures nested messages in a pooled scratch MemoryStream from ProtocolParser.Stack.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Unlockfriendgate
{
  public class UnlockFriendGateResponse : IProtoBuf
  {
    /// <summary>
    /// Implicit values 0 through 9 in declaration order are what the wire carries, so the position
    /// of each member is part of the format.
    /// </summary>
    public enum CustomError
    {
      NO_FRIEND_GATE_ACTIVE,
      NOT_ENOUGH_CURRENCY,
      BUFFER_SLOT_1,
      BUFFER_SLOT_2,
      BUFFER_SLOT_3,
      BUFFER_SLOT_4,
      BUFFER_SLOT_5,
      BUFFER_SLOT_6,
      BUFFER_SLOT_7,
      BUFFER_SLOT_8,
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

    /// <summary>
    /// With no tag 16 in the data, parsing leaves this at NO_FRIEND_GATE_ACTIVE, the zero member; a
    /// reader cannot tell that apart from an explicit zero.
    /// </summary>
    public UnlockFriendGateResponse.CustomError customError { get; set; }

    /// <summary>
    /// Optional: stays null after parsing a fresh instance when field 3 is absent, and Serialize
    /// omits it when null.
    /// </summary>
    public Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail CurrencyFlow { get; set; }

    /// <summary>
    /// Reuses this instance, so Header and CurrencyFlow objects already present are refilled rather
    /// than replaced.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return (IProtoBuf) UnlockFriendGateResponse.Deserialize(buffer, this);
    }

    public static UnlockFriendGateResponse Deserialize(Stream stream)
    {
      UnlockFriendGateResponse unlockFriendGateResponse = new UnlockFriendGateResponse();
      UnlockFriendGateResponse.Deserialize(stream, unlockFriendGateResponse);
      return unlockFriendGateResponse;
    }

    public static UnlockFriendGateResponse DeserializeLengthDelimited(Stream stream)
    {
      UnlockFriendGateResponse unlockFriendGateResponse = new UnlockFriendGateResponse();
      UnlockFriendGateResponse.DeserializeLengthDelimited(stream, unlockFriendGateResponse);
      return unlockFriendGateResponse;
    }

    public static UnlockFriendGateResponse DeserializeLength(Stream stream, int length)
    {
      UnlockFriendGateResponse unlockFriendGateResponse = new UnlockFriendGateResponse();
      UnlockFriendGateResponse.DeserializeLength(stream, length, unlockFriendGateResponse);
      return unlockFriendGateResponse;
    }

    public static UnlockFriendGateResponse Deserialize(byte[] buffer)
    {
      UnlockFriendGateResponse unlockFriendGateResponse = new UnlockFriendGateResponse();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        UnlockFriendGateResponse.Deserialize((Stream) memoryStream, unlockFriendGateResponse);
      return unlockFriendGateResponse;
    }

    public static UnlockFriendGateResponse Deserialize(byte[] buffer, UnlockFriendGateResponse instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        UnlockFriendGateResponse.Deserialize((Stream) memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads to the end of the stream; an empty input gives the zero error code, with Header and
    /// CurrencyFlow left as they were.
    /// </summary>
    public static UnlockFriendGateResponse Deserialize(Stream stream, UnlockFriendGateResponse instance)
    {
      // Reset first so that a reused instance does not keep an error code from an earlier parse
      // when the new data lacks tag 16.
      instance.customError = UnlockFriendGateResponse.CustomError.NO_FRIEND_GATE_ACTIVE;
      while (true)
      {
        int num = stream.ReadByte();
        if (num != -1)
        {
          switch (num)
          {
            // Tag 10 is field 1, length-delimited: a varint byte count then the nested header.
            case 10:
              if (instance.Header == null)
              {
                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                continue;
              }
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
              continue;
            // Tag 16 is field 2 as a varint; the bytes 16, 1 give NOT_ENOUGH_CURRENCY, and values
            // beyond 9 pass through the cast as undeclared enum values.
            case 16:
              instance.customError = (UnlockFriendGateResponse.CustomError) ProtocolParser.ReadUInt64(stream);
              continue;
            // Tag 26 is field 3, length-delimited; a second occurrence refills the same
            // CurrencyFlow object instead of creating another.
            case 26:
              if (instance.CurrencyFlow == null)
              {
                instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
                continue;
              }
              Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
              continue;
            default:
              // Unknown fields are skipped by their wire type; field 0 cannot appear in valid
              // protobuf data and aborts the read.
              Key key = ProtocolParser.ReadKey((byte) num, stream);
              uint field = key.Field;
              if ((int) field != 0)
              {
                ProtocolParser.SkipKey(stream, key);
                continue;
              }
              throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
          }
        }
        else
          break;
      }
      return instance;
    }

    public static UnlockFriendGateResponse DeserializeLengthDelimited(Stream stream, UnlockFriendGateResponse instance)
    {
      instance.customError = UnlockFriendGateResponse.CustomError.NO_FRIEND_GATE_ACTIVE;
      // The body end is the varint length plus the position after that prefix: a one-byte prefix
      // 12 read at position 0 gives an end of 13.
      long num1 = (long) ProtocolParser.ReadUInt32(stream) + stream.Position;
      while (true)
      {
        if (stream.Position < num1)
        {
          int num2 = stream.ReadByte();
          if (num2 != -1)
          {
            switch (num2)
            {
              case 10:
                if (instance.Header == null)
                {
                  instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                  continue;
                }
                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                continue;
              case 16:
                instance.customError = (UnlockFriendGateResponse.CustomError) ProtocolParser.ReadUInt64(stream);
                continue;
              case 26:
                if (instance.CurrencyFlow == null)
                {
                  instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
                  continue;
                }
                Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
                continue;
              default:
                Key key = ProtocolParser.ReadKey((byte) num2, stream);
                uint field = key.Field;
                if ((int) field != 0)
                {
                  ProtocolParser.SkipKey(stream, key);
                  continue;
                }
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
          }
          else
            throw new EndOfStreamException();
        }
        else
          break;
      }
      // Position past the end means the last field overran the declared length; ending short
      // through -1 already threw EndOfStreamException.
      if (stream.Position != num1)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static UnlockFriendGateResponse DeserializeLength(Stream stream, int length, UnlockFriendGateResponse instance)
    {
      instance.customError = UnlockFriendGateResponse.CustomError.NO_FRIEND_GATE_ACTIVE;
      // The caller supplies the body length, so the end is fixed before any byte is read; a length
      // of 0 reads nothing and returns with only the error code reset.
      long num1 = stream.Position + (long) length;
      while (true)
      {
        if (stream.Position < num1)
        {
          int num2 = stream.ReadByte();
          if (num2 != -1)
          {
            switch (num2)
            {
              case 10:
                if (instance.Header == null)
                {
                  instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                  continue;
                }
                Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
                continue;
              case 16:
                instance.customError = (UnlockFriendGateResponse.CustomError) ProtocolParser.ReadUInt64(stream);
                continue;
              case 26:
                if (instance.CurrencyFlow == null)
                {
                  instance.CurrencyFlow = Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream);
                  continue;
                }
                Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.DeserializeLengthDelimited(stream, instance.CurrencyFlow);
                continue;
              default:
                Key key = ProtocolParser.ReadKey((byte) num2, stream);
                uint field = key.Field;
                if ((int) field != 0)
                {
                  ProtocolParser.SkipKey(stream, key);
                  continue;
                }
                throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
          }
          else
            throw new EndOfStreamException();
        }
        else
          break;
      }
      if (stream.Position != num1)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public byte[] ToBytes()
    {
      return UnlockFriendGateResponse.SerializeToBytes(this);
    }

    /// <summary>
    /// Output order is header, error code, then currency flow when set; a null Header throws.
    /// </summary>
    public static void Serialize(Stream stream, UnlockFriendGateResponse instance)
    {
      // The scratch stream is shared by the header and the currency flow and cleared before each,
      // so only the current nested message is measured for its length prefix.
      MemoryStream ms = ProtocolParser.Stack.Pop();
      if (instance.Header == null)
        throw new ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte((byte) 10);
      ms.SetLength(0L);
      Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize((Stream) ms, instance.Header);
      int length = (int) ms.Length;
      ProtocolParser.WriteUInt32(stream, (uint) length);
      ms.WriteTo(stream);
      stream.WriteByte((byte) 16);
      // Written unconditionally, so the zero member NO_FRIEND_GATE_ACTIVE appears on the wire as
      // the bytes 16, 0.
      ProtocolParser.WriteUInt64(stream, (ulong) instance.customError);
      // Leaving out the null case means a reader parsing into a fresh instance keeps CurrencyFlow
      // null.
      if (instance.CurrencyFlow != null)
      {
        stream.WriteByte((byte) 26);
        ms.SetLength(0L);
        Com.Elroria.Echaplatformserver.Protobuf.Payment.Paymenthelper.CurrencyFlowDetail.Serialize((Stream) ms, instance.CurrencyFlow);
        int num = (int) ms.Length;
        ProtocolParser.WriteUInt32(stream, (uint) num);
        ms.WriteTo(stream);
      }
      // Returned to the pool so the next serialization can borrow it.
      ProtocolParser.Stack.Push(ms);
    }

    /// <summary>
    /// Writes into a fresh MemoryStream and copies it out; this array is also what ToBytes returns.
    /// </summary>
    public static byte[] SerializeToBytes(UnlockFriendGateResponse instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        UnlockFriendGateResponse.Serialize((Stream) memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Writes the byte count of the full message, then its bytes, which is the layout
    /// DeserializeLengthDelimited reads.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, UnlockFriendGateResponse instance)
    {
      byte[] bytes = UnlockFriendGateResponse.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  }
}
