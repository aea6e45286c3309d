/*
 * Converts a request with an optional header, a slot and a quest identifier between object form
 * and the protocol buffer wire format using the ProtocolParser helpers. The stream and byte-array
 * overloads lead into three readers that stop at end of stream, at a varint length prefix, or at a
 * length the caller gives. The readers dispatch on key bytes 10, 16 and 24 and skip everything
 * else. Serialization measures the header in a pooled scratch stream from ProtocolParser.Stack and
 * writes it only if it is set, then always writes both integers.
 */
#pragma warning disable 1591, 0612, 3021

using pb = global::SilentOrbit.ProtocolBuffers;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Cheat.Setquest {

  /// <summary>
  /// The fields are the header (key 10, length-delimited), Slot (key 16, varint field 2) and
  /// QuestId (key 24, varint field 3).
  /// </summary>
  public class SetQuestRequest : pb::IProtoBuf {
    public SetQuestRequest() {
    }

    public Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

    /// <summary>
    /// Written as a 64-bit varint of its sign-extended value, so a negative slot such as -1 takes
    /// ten bytes and is truncated back to -1 when read.
    /// </summary>
    public int Slot { get; set; }

    public int QuestId { get; set; }

    public pb::IProtoBuf ToObject(byte[] buffer) {
      return SetQuestRequest.Deserialize(buffer, this);
    }

    public static SetQuestRequest Deserialize(global::System.IO.Stream stream) {
      var instance = new SetQuestRequest();
      SetQuestRequest.Deserialize(stream, instance);
      return instance;
    }

    public static SetQuestRequest DeserializeLengthDelimited(global::System.IO.Stream stream) {
      SetQuestRequest instance = new SetQuestRequest();
      SetQuestRequest.DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static SetQuestRequest DeserializeLength(global::System.IO.Stream stream, int length) {
      SetQuestRequest instance = new SetQuestRequest();
      SetQuestRequest.DeserializeLength(stream, length, instance);
      return instance;
    }

    public static SetQuestRequest Deserialize(byte[] buffer) {
      var instance = new SetQuestRequest();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetQuestRequest.Deserialize(ms, instance);
      return instance;
    }

    public static SetQuestRequest Deserialize(byte[] buffer, SetQuestRequest instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        SetQuestRequest.Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Reads to end of stream. For Slot and QuestId a later occurrence overwrites an earlier one,
    /// while header occurrences are merged.
    /// </summary>
    public static SetQuestRequest Deserialize(global::System.IO.Stream stream, SetQuestRequest instance) {
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
          case 16:
          {
            // The 64-bit varint is truncated to its low 32 bits, so a value outside int range
            // wraps instead of raising an error.
            instance.Slot = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 24:
          {
            instance.QuestId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
      }
      return instance;
    }
    public static SetQuestRequest DeserializeLengthDelimited(global::System.IO.Stream stream, SetQuestRequest instance) {
      // For example, a prefix of 9 that ends at position 2 gives a limit of 11. The stream must be
      // able to report Position.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
          case 16:
          {
            instance.Slot = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 24:
          {
            instance.QuestId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
      }

      // Catches a field read that overran the limit, which the loop condition alone would let
      // through.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    public static SetQuestRequest DeserializeLength(global::System.IO.Stream stream, int length, SetQuestRequest instance) {
      // A length of 0 returns the instance untouched. A negative length puts the limit below
      // Position, so the check after the loop throws.
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          default:
          {
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            if (key.Field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            break;
          }
          case 10:
          {
            if (instance.Header == null)
              instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            else
              Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          }
          case 16:
          {
            instance.Slot = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 24:
          {
            instance.QuestId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
        }
      }

      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// Unlike the header-only messages, this one allows a missing header and simply leaves it out
    /// of the output.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, SetQuestRequest instance) {
      // Popped even when the header is null, so the push at the end always has a stream to return
      // to the pool.
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Header != null)
      {
        stream.WriteByte(10);
        msField_Header.SetLength(0);
        Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField_Header, instance.Header);
        uint sizeHeader = (uint)msField_Header.Length;
        pb::ProtocolParser.WriteUInt32(stream, sizeHeader);
        msField_Header.WriteTo(stream);
      }
      // Slot and QuestId are written unconditionally, so zero values still take two bytes each:
      // the key and a single 0 byte.
      stream.WriteByte(16);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Slot);
      stream.WriteByte(24);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.QuestId);
      pb::ProtocolParser.Stack.Push(msField_Header);
    }

    public static byte[] SerializeToBytes(SetQuestRequest instance) {
      using (var ms = new global::System.IO.MemoryStream())
      {
        SetQuestRequest.Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// The body is built in memory first because its byte count must come before it; a 4-byte body
    /// gets the prefix byte 4.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, SetQuestRequest instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }

  }
}
#pragma warning restore 1591, 0612, 3021
