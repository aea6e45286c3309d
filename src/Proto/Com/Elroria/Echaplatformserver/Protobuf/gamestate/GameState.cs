/*
 * Defines Booster, a two-field message holding a signed booster id and an unsigned charge count,
 * with conversion to and from the protocol buffer wire format. Its Deserialize overloads and
 * ToObject all run one of three loops that end at end of stream, at a varint length prefix, or at
 * a length given by the caller. Serialize writes both fields every time as varints, and there are
 * no nested messages.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using pbc = global::System.Collections.Generic;

using Com.Elroria.Echaplatformserver.Protobuf.Gamestate;
namespace Com.Elroria.Echaplatformserver.Protobuf.Gamestate {

  public class Booster : pb::IProtoBuf {
    public Booster() {}
    
    /// <summary>
    /// Field 1, written through its ulong conversion. A negative id such as -1 becomes
    /// 0xFFFFFFFFFFFFFFFF, a ten-byte varint; reading casts the 64-bit value back to int, which
    /// gives -1 again.
    /// </summary>
    private int _BoosterId = default(int);
    public int BoosterId {
      get { return _BoosterId; }
      set { _BoosterId = value; }
    }
    
    /// <summary>
    /// Field 2, a plain varint that defaults to 0.
    /// </summary>
    private uint _Charges = default(uint);
    public uint Charges {
      get { return _Charges; }
      set { _Charges = value; }
    }
  
    /// <summary>
    /// Parses into this instance, so a field missing from the buffer keeps its current value.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }
    public static Booster Deserialize(global::System.IO.Stream stream) {
      Booster instance = new Booster();
      Deserialize(stream, instance);
      return instance;
    }
    public static Booster DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new Booster();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static Booster DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new Booster();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    public static Booster Deserialize(byte[] buffer) {
      var instance = new Booster();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static Booster Deserialize(byte[] buffer, Booster instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Stops when ReadByte returns -1, so the stream must hold only this message. Key 8 is field 1
    /// varint and key 16 is field 2 varint. Nothing is reset first, so absent fields keep their
    /// previous values.
    /// </summary>
    public static Booster Deserialize(global::System.IO.Stream stream, Booster instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        switch (keyByte) {
          case 8: {
            instance.BoosterId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 16: {
            instance.Charges = (uint)pb::ProtocolParser.ReadUInt32(stream);
            continue;
          }
          // Any other key is decoded in full and its value skipped, except field number 0, which
          // throws.
          default: {
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
          }
        }
      }
      return instance;
    }
    public static Booster DeserializeLengthDelimited(global::System.IO.Stream stream, Booster instance) {
      // The prefix length is turned into an absolute end position. For example, a prefix of 4 read
      // from position 10 leaves Position at 11, giving a limit of 15.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          // End of stream before the limit means a truncated message.
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 8: {
            instance.BoosterId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 16: {
            instance.Charges = (uint)pb::ProtocolParser.ReadUInt32(stream);
            continue;
          }
          default: {
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
          }
        }
      }
      // Position is past the limit only when a value overran the declared length, and that is
      // reported as an error.
      if (stream.Position != limit) {
        throw new pb::ProtocolBufferException("Read past max limit");
      }
      return instance;
    }
    /// <summary>
    /// Uses a length the caller supplies instead of reading a prefix.
    /// </summary>
    public static Booster DeserializeLength(global::System.IO.Stream stream, int length, Booster instance) {
      long limit = stream.Position + length;
      while (stream.Position < limit) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 8: {
            instance.BoosterId = (int)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          }
          case 16: {
            instance.Charges = (uint)pb::ProtocolParser.ReadUInt32(stream);
            continue;
          }
          default: {
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            }
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
          }
        }
      }
      if (stream.Position != limit) {
        throw new pb::ProtocolBufferException("Read past max limit");
      }
      return instance;
    }
    
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }
    /// <summary>
    /// Both fields are always written, even when zero, so a default Booster serializes to the four
    /// bytes 8, 0, 16, 0.
    /// </summary>
    public static void Serialize(global::System.IO.Stream stream, Booster instance) {
      var msBuffer = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      stream.WriteByte(8);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.BoosterId);
      stream.WriteByte(16);
      pb::ProtocolParser.WriteUInt32(stream, instance.Charges);
      pb::ProtocolParser.Stack.Push(msBuffer);
    }
    public static byte[] SerializeToBytes(Booster instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Writes the byte count as a varint and then the bytes. A default Booster becomes 4 followed
    /// by those four bytes.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, Booster instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  
  }
  
}

#endregion
