/*
 * Reads and writes a request message in the protocol buffers wire format. The message carries a
 * request header and an unsigned booster number. Every read path ends in one of three loops that
 * switch on the tag byte. One loop reads to the end of the stream, one reads a varint length
 * prefix first, and one takes the length from the caller. The byte-array and stream overloads only
 * create or reuse an instance and delegate. Writing goes through Serialize, which borrows a
 * scratch MemoryStream from ProtocolParser.Stack to measure the nested header before writing its
 * length.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Usebooster
{
  public class UseBoosterRequest : IProtoBuf
  {
    public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }
    public uint BoosterId { get; set; }

    /// <summary>
    /// Fills this existing instance instead of a new one, so a Header object already present is
    /// reused and refilled, then returns it through the interface.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return (IProtoBuf) UseBoosterRequest.Deserialize(buffer, this);
    }

    public static UseBoosterRequest Deserialize(Stream stream)
    {
      UseBoosterRequest useBoosterRequest = new UseBoosterRequest();
      UseBoosterRequest.Deserialize(stream, useBoosterRequest);
      return useBoosterRequest;
    }

    public static UseBoosterRequest DeserializeLengthDelimited(Stream stream)
    {
      UseBoosterRequest useBoosterRequest = new UseBoosterRequest();
      UseBoosterRequest.DeserializeLengthDelimited(stream, useBoosterRequest);
      return useBoosterRequest;
    }

    public static UseBoosterRequest DeserializeLength(Stream stream, int length)
    {
      UseBoosterRequest useBoosterRequest = new UseBoosterRequest();
      UseBoosterRequest.DeserializeLength(stream, length, useBoosterRequest);
      return useBoosterRequest;
    }

    public static UseBoosterRequest Deserialize(byte[] buffer)
    {
      UseBoosterRequest useBoosterRequest = new UseBoosterRequest();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        UseBoosterRequest.Deserialize((Stream) memoryStream, useBoosterRequest);
      return useBoosterRequest;
    }

    public static UseBoosterRequest Deserialize(byte[] buffer, UseBoosterRequest instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        UseBoosterRequest.Deserialize((Stream) memoryStream, instance);
      return instance;
    }

    /// <summary>
    /// Reads until ReadByte returns -1, so the whole remaining stream must belong to this message;
    /// an empty stream leaves the instance unchanged.
    /// </summary>
    public static UseBoosterRequest Deserialize(Stream stream, UseBoosterRequest instance)
    {
      while (true)
      {
        int num = stream.ReadByte();
        if (num != -1)
        {
          switch (num)
          {
            // Tag 10 is field 1 with wire type 2 (length-delimited): a varint byte count followed
            // by the nested header. An existing Header object is refilled instead of replaced.
            case 10:
              if (instance.Header == null)
              {
                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                continue;
              }
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
              continue;
            // Tag 16 is field 2 as a varint; for example the bytes 16, 0xAC, 0x02 give BoosterId
            // 300 (0x2C plus 2 times 128). A repeated tag overwrites the earlier value.
            case 16:
              instance.BoosterId = ProtocolParser.ReadUInt32(stream);
              continue;
            default:
              // Any other tag may be a multi-byte key, so ReadKey finishes decoding it from the
              // first byte. Unknown field numbers are skipped by wire type, while field 0 never
              // occurs in valid data and aborts the read.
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

    public static UseBoosterRequest DeserializeLengthDelimited(Stream stream, UseBoosterRequest instance)
    {
      // The varint prefix gives the body size, and the end offset is taken after the prefix is
      // consumed: a prefix byte 7 read at position 0 leaves Position at 1, so the body ends at 8.
      // The stream must support Position.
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
                  instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                  continue;
                }
                Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                continue;
              case 16:
                instance.BoosterId = ProtocolParser.ReadUInt32(stream);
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
      // A field whose bytes run beyond the limit leaves Position past the end, which is rejected
      // here; the stream running out early was already reported as EndOfStreamException.
      if (stream.Position != num1)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static UseBoosterRequest DeserializeLength(Stream stream, int length, UseBoosterRequest instance)
    {
      // Same loop as the length-delimited form, but the caller supplies the byte count, so nothing
      // is read before the body starts; a length of 0 returns the instance untouched.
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
                  instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
                  continue;
                }
                Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
                continue;
              case 16:
                instance.BoosterId = ProtocolParser.ReadUInt32(stream);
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
      return UseBoosterRequest.SerializeToBytes(this);
    }

    /// <summary>
    /// Field order on the wire is header then BoosterId, and BoosterId is written even when it is
    /// 0; a null Header throws.
    /// </summary>
    public static void Serialize(Stream stream, UseBoosterRequest instance)
    {
      // The nested header's length must precede its bytes, so it is first serialized into a pooled
      // scratch stream to measure it, then copied out; the stream goes back to the pool at the
      // end.
      MemoryStream ms = ProtocolParser.Stack.Pop();
      if (instance.Header == null)
        throw new ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte((byte) 10);
      // Clearing the borrowed stream discards whatever a previous user left in it, so only this
      // header is measured.
      ms.SetLength(0L);
      Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize((Stream) ms, instance.Header);
      // Example: a header that serializes to 5 bytes produces the byte 10, the varint 5, then
      // those 5 bytes.
      int length = (int) ms.Length;
      ProtocolParser.WriteUInt32(stream, (uint) length);
      ms.WriteTo(stream);
      stream.WriteByte((byte) 16);
      ProtocolParser.WriteUInt32(stream, instance.BoosterId);
      ProtocolParser.Stack.Push(ms);
    }

    public static byte[] SerializeToBytes(UseBoosterRequest instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        UseBoosterRequest.Serialize((Stream) memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Serializes to a temporary array first so the total size is known for the varint prefix; the
    /// output is what DeserializeLengthDelimited expects.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, UseBoosterRequest instance)
    {
      byte[] bytes = UseBoosterRequest.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  }
}
