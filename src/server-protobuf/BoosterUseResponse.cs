/*
 * Reads and writes the reply to a booster use: a response header, an error code held as an enum,
 * and a repeated list of boosters. Each of the three parse loops first resets the error code to
 * its zero member and makes sure the list exists, then switches on tag bytes. The stream and array
 * overloads only allocate or reuse an instance and delegate. Serialize writes the header, then the
 * error code, then one length-delimited entry per booster. It measures each nested message in a
 * scratch MemoryStream borrowed from ProtocolParser.Stack.
 */
using SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Usebooster
{
  public class UseBoosterResponse : IProtoBuf
  {
    /// <summary>
    /// Members carry implicit values 0 through 9 in declaration order, and those numbers are what
    /// travel on the wire, so inserting or reordering members changes how existing data reads.
    /// </summary>
    public enum CustomError
    {
      BOOSTER_NOT_OWNED,
      INVALID_ACTION,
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
    /// A value read from the wire is cast without a range check, so a number above 9 is kept as an
    /// undeclared enum value.
    /// </summary>
    public UseBoosterResponse.CustomError customError { get; set; }
    /// <summary>
    /// Null until a parse creates it; Serialize treats null the same as an empty list.
    /// </summary>
    public List<Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster> OwnedBoosters { get; set; }

    /// <summary>
    /// Parses into this instance; because the list is only created when null, boosters already in
    /// it stay and new ones are appended after them.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer)
    {
      return (IProtoBuf) UseBoosterResponse.Deserialize(buffer, this);
    }

    public static UseBoosterResponse Deserialize(Stream stream)
    {
      UseBoosterResponse useBoosterResponse = new UseBoosterResponse();
      UseBoosterResponse.Deserialize(stream, useBoosterResponse);
      return useBoosterResponse;
    }

    public static UseBoosterResponse DeserializeLengthDelimited(Stream stream)
    {
      UseBoosterResponse useBoosterResponse = new UseBoosterResponse();
      UseBoosterResponse.DeserializeLengthDelimited(stream, useBoosterResponse);
      return useBoosterResponse;
    }

    public static UseBoosterResponse DeserializeLength(Stream stream, int length)
    {
      UseBoosterResponse useBoosterResponse = new UseBoosterResponse();
      UseBoosterResponse.DeserializeLength(stream, length, useBoosterResponse);
      return useBoosterResponse;
    }

    public static UseBoosterResponse Deserialize(byte[] buffer)
    {
      UseBoosterResponse useBoosterResponse = new UseBoosterResponse();
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        UseBoosterResponse.Deserialize((Stream) memoryStream, useBoosterResponse);
      return useBoosterResponse;
    }

    public static UseBoosterResponse Deserialize(byte[] buffer, UseBoosterResponse instance)
    {
      using (MemoryStream memoryStream = new MemoryStream(buffer))
        UseBoosterResponse.Deserialize((Stream) memoryStream, instance);
      return instance;
    }

    public static UseBoosterResponse Deserialize(Stream stream, UseBoosterResponse instance)
    {
      // The error field has no presence flag: if tag 16 is absent from the data, the result
      // reports BOOSTER_NOT_OWNED, the zero member.
      instance.customError = UseBoosterResponse.CustomError.BOOSTER_NOT_OWNED;
      // An existing list is kept, not cleared, so parsing into a reused instance accumulates
      // entries.
      if (instance.OwnedBoosters == null)
        instance.OwnedBoosters = new List<Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>();
      while (true)
      {
        int num = stream.ReadByte();
        if (num != -1)
        {
          switch (num)
          {
            case 10:
              if (instance.Header == null)
              {
                instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
                continue;
              }
              Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
              continue;
            // Tag 16 is field 2 as a varint, read as 64 bits and narrowed to the enum; a byte 1
            // after the tag gives INVALID_ACTION.
            case 16:
              instance.customError = (UseBoosterResponse.CustomError) ProtocolParser.ReadUInt64(stream);
              continue;
            // Tag 26 is field 3, length-delimited; each occurrence appends one Booster, so N
            // entries on the wire give N list items in wire order.
            case 26:
              instance.OwnedBoosters.Add(Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.DeserializeLengthDelimited(stream));
              continue;
            default:
              // Multi-byte or unknown keys are decoded fully and skipped by wire type; field
              // number 0 is not valid protobuf and stops the read.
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

    public static UseBoosterResponse DeserializeLengthDelimited(Stream stream, UseBoosterResponse instance)
    {
      instance.customError = UseBoosterResponse.CustomError.BOOSTER_NOT_OWNED;
      if (instance.OwnedBoosters == null)
        instance.OwnedBoosters = new List<Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>();
      // The end offset is computed after the varint prefix is read: prefix 20 read at position 4
      // moves Position to 5, so the body ends at 25.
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
                instance.customError = (UseBoosterResponse.CustomError) ProtocolParser.ReadUInt64(stream);
                continue;
              case 26:
                instance.OwnedBoosters.Add(Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.DeserializeLengthDelimited(stream));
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
      // Getting here with Position beyond the limit means the last field crossed the message
      // boundary.
      if (stream.Position != num1)
        throw new ProtocolBufferException("Read past max limit");
      return instance;
    }

    public static UseBoosterResponse DeserializeLength(Stream stream, int length, UseBoosterResponse instance)
    {
      // The reset and list setup come before the length is computed, as in the other two loops, so
      // all three start from identical defaults.
      instance.customError = UseBoosterResponse.CustomError.BOOSTER_NOT_OWNED;
      if (instance.OwnedBoosters == null)
        instance.OwnedBoosters = new List<Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>();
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
                instance.customError = (UseBoosterResponse.CustomError) ProtocolParser.ReadUInt64(stream);
                continue;
              case 26:
                instance.OwnedBoosters.Add(Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.DeserializeLengthDelimited(stream));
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
      return UseBoosterResponse.SerializeToBytes(this);
    }

    /// <summary>
    /// Writes the header, then the error code even when it is the zero member, then the boosters; a
    /// null Header throws.
    /// </summary>
    public static void Serialize(Stream stream, UseBoosterResponse instance)
    {
      // One scratch stream is shared by the header and every booster and is cleared before each,
      // because each nested length must be written before its bytes.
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
      // The enum goes out as its numeric value; INVALID_ACTION, for example, becomes the bytes 16,
      // 1.
      ProtocolParser.WriteUInt64(stream, (ulong) instance.customError);
      if (instance.OwnedBoosters != null)
      {
        // Each booster gets its own tag 26 and length prefix; an empty list writes nothing for
        // field 3.
        using (List<Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster>.Enumerator enumerator = instance.OwnedBoosters.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster current = enumerator.Current;
            stream.WriteByte((byte) 26);
            ms.SetLength(0L);
            Com.Elroria.Echaplatformserver.Protobuf.Gamestate.Booster.Serialize((Stream) ms, current);
            int num = (int) ms.Length;
            ProtocolParser.WriteUInt32(stream, (uint) num);
            ms.WriteTo(stream);
          }
        }
      }
      // Returning the scratch stream lets later serializations reuse it.
      ProtocolParser.Stack.Push(ms);
    }

    public static byte[] SerializeToBytes(UseBoosterResponse instance)
    {
      using (MemoryStream memoryStream = new MemoryStream())
      {
        UseBoosterResponse.Serialize((Stream) memoryStream, instance);
        return memoryStream.ToArray();
      }
    }

    /// <summary>
    /// Prefixes the whole message with its byte count, matching what DeserializeLengthDelimited
    /// reads.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, UseBoosterResponse instance)
    {
      byte[] bytes = UseBoosterResponse.SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint) bytes.Length);
      stream.Write(bytes, 0, bytes.Length);
    }
  }
}
