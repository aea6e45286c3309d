/*
 * Encodes and decodes a Quest message made of three integer varint fields, numbered 1 to 3 in
 * declaration order. The reading paths for a whole stream, a length prefix or a fixed length all
 * route into ReadField, and Serialize always writes all three fields.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.IO;
using SilentOrbit.ProtocolBuffers;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist {

  public class Quest : IProtoBuf {

    public int QuestId { get; set; }

    public int Progress { get; set; }

    /// <summary>
    /// Written as an unsigned 64-bit varint of the int value, so a negative value takes 10 bytes;
    /// zero still costs two bytes, 24 then 0, because default values are not omitted.
    /// </summary>
    public int SecondsUntilCooldownEnd { get; set; }

    public IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static Quest Deserialize(Stream stream) {
      var instance = new Quest();
      Deserialize(stream, instance);
      return instance;
    }

    public static Quest DeserializeLengthDelimited(Stream stream) {
      var instance = new Quest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static Quest DeserializeLength(Stream stream, int length) {
      var instance = new Quest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static Quest Deserialize(byte[] buffer) {
      var instance = new Quest();
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static Quest Deserialize(byte[] buffer, Quest instance) {
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static Quest Deserialize(Stream stream, Quest instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        ReadField(stream, keyByte, instance);
      }
      return instance;
    }

    public static Quest DeserializeLengthDelimited(Stream stream, Quest instance) {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      return ReadUntil(stream, limit, instance);
    }

    public static Quest DeserializeLength(Stream stream, int length, Quest instance) {
      long limit = stream.Position + length;
      return ReadUntil(stream, limit, instance);
    }

    private static Quest ReadUntil(Stream stream, long limit, Quest instance) {
      // The position check lets a Quest nested inside a larger message stop at its own boundary,
      // not at the end of the enclosing stream.
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        ReadField(stream, keyByte, instance);
      }
      if (stream.Position != limit) {
        throw new ProtocolBufferException("Read past max limit");
      }
      return instance;
    }

    private static void ReadField(Stream stream, int keyByte, Quest instance) {
      switch (keyByte) {
        // Keys 8, 16 and 24 are fields 1, 2 and 3 with wire type 0, each being field << 3.
        case 8:
          instance.QuestId = (int)ProtocolParser.ReadUInt64(stream);
          return;
        case 16:
          instance.Progress = (int)ProtocolParser.ReadUInt64(stream);
          return;
        case 24:
          instance.SecondsUntilCooldownEnd = (int)ProtocolParser.ReadUInt64(stream);
          return;
      }
      // Any other key, such as a length-delimited field 4 with key 34, is read in full and
      // skipped; a repeated known field simply overwrites the earlier value.
      Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
      if (key.Field == 0) {
        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
      }
      ProtocolParser.SkipKey(stream, key);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// For QuestId 7, Progress 50 and SecondsUntilCooldownEnd 0, the output is the six bytes 8 7 16
    /// 50 24 0.
    /// </summary>
    public static void Serialize(Stream stream, Quest instance) {
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.QuestId);
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Progress);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.SecondsUntilCooldownEnd);
      ProtocolParser.Stack.Push(scratch);
    }

    public static byte[] SerializeToBytes(Quest instance) {
      using (var memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// The varint length lets DeserializeLengthDelimited stop exactly at the end of this Quest when
    /// several are framed one after another.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, Quest instance) {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}

#endregion Designer generated code
