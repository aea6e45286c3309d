/*
 * Encodes and decodes a quest progress request holding a RequestHeader in field 1, a slot number
 * in field 2 and a progress value in field 3. ReadField dispatches on each key byte, merges a
 * repeated header into the existing one and skips unknown fields. Serialize writes the header only
 * when present, going through a pooled scratch stream, and then both integers in every case. The
 * length-aware readers bound parsing to an absolute stream position and reject data that overruns
 * it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.IO;
using SilentOrbit.ProtocolBuffers;
using RequestHeader = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader;
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Questprogress {

  public class QuestProgressRequest : IProtoBuf {

    public RequestHeader Header { get; set; }

    /// <summary>
    /// Encoded as field 2 with key byte 16 and always written, so a slot of 0 still produces the
    /// bytes 16 0.
    /// </summary>
    public int Questslot { get; set; }

    public int Progress { get; set; }

    public IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static QuestProgressRequest Deserialize(Stream stream) {
      var instance = new QuestProgressRequest();
      Deserialize(stream, instance);
      return instance;
    }

    public static QuestProgressRequest DeserializeLengthDelimited(Stream stream) {
      var instance = new QuestProgressRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static QuestProgressRequest DeserializeLength(Stream stream, int length) {
      var instance = new QuestProgressRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static QuestProgressRequest Deserialize(byte[] buffer) {
      var instance = new QuestProgressRequest();
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static QuestProgressRequest Deserialize(byte[] buffer, QuestProgressRequest instance) {
      using (var memory = new MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static QuestProgressRequest Deserialize(Stream stream, QuestProgressRequest instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        ReadField(stream, keyByte, instance);
      }
      return instance;
    }

    public static QuestProgressRequest DeserializeLengthDelimited(Stream stream, QuestProgressRequest instance) {
      // The prefix counts only the bytes after itself, so the end position is the prefix value
      // plus the position reached once the prefix has been read.
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      return ReadUntil(stream, limit, instance);
    }

    public static QuestProgressRequest DeserializeLength(Stream stream, int length, QuestProgressRequest instance) {
      long limit = stream.Position + length;
      return ReadUntil(stream, limit, instance);
    }

    private static QuestProgressRequest ReadUntil(Stream stream, long limit, QuestProgressRequest instance) {
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        // A stream that ends before the computed limit means the declared length claimed more
        // bytes than were present.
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

    /// <summary>
    /// Keys 10, 16 and 24 decode field 1 as a length-delimited header and fields 2 and 3 as
    /// varints; the int casts keep only the low 32 bits of each decoded value.
    /// </summary>
    private static void ReadField(Stream stream, int keyByte, QuestProgressRequest instance) {
      switch (keyByte) {
        case 10:
          // Null means no header has been seen yet, so a new one is created; a later occurrence is
          // merged into that instance instead of replacing it.
          if (instance.Header == null) {
            instance.Header = RequestHeader.DeserializeLengthDelimited(stream);
          } else {
            RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
          }
          return;
        case 16:
          instance.Questslot = (int)ProtocolParser.ReadUInt64(stream);
          return;
        case 24:
          instance.Progress = (int)ProtocolParser.ReadUInt64(stream);
          return;
      }
      Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
      // Key 0 cannot start a valid field, so decoding stops with an exception rather than skipping
      // it.
      if (key.Field == 0) {
        throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
      }
      ProtocolParser.SkipKey(stream, key);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    /// <summary>
    /// With no header the output starts directly at key 16: Questslot 2 and Progress 40 give 16 2
    /// 24 40. With a header, its bytes come first, preceded by 10 and their length as measured in
    /// the scratch stream.
    /// </summary>
    public static void Serialize(Stream stream, QuestProgressRequest instance) {
      MemoryStream scratch = ProtocolParser.Stack.Pop();
      if (instance.Header != null) {
        stream.WriteByte(10);
        scratch.SetLength(0L);
        RequestHeader.Serialize(scratch, instance.Header);
        ProtocolParser.WriteUInt32(stream, (uint)scratch.Length);
        scratch.WriteTo(stream);
      }
      stream.WriteByte(16);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Questslot);
      stream.WriteByte(24);
      ProtocolParser.WriteUInt64(stream, (ulong)instance.Progress);
      // Returning the scratch stream to the pool lets later Serialize calls reuse it, so it must
      // not be touched after this push.
      ProtocolParser.Stack.Push(scratch);
    }

    public static byte[] SerializeToBytes(QuestProgressRequest instance) {
      using (var memory = new MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// The whole message is encoded to an array first because its byte count has to be written
    /// before the message itself.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, QuestProgressRequest instance) {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
}

#endregion Designer generated code
