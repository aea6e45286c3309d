/*
 * Reads and writes a protocol buffer message made of two strings, TransactionId and Store, using
 * SilentOrbit's ProtocolParser for strings, keys and length prefixes. Every deserialize overload
 * ends in one of two loops. Deserialize(Stream, instance) reads keys until the stream ends, while
 * ReadUntil stops at an absolute stream position set by the length-delimited and fixed-length
 * entry points. ReadField handles the two known keys and SkipUnknownField discards the rest.
 * Serialization writes both fields in key order and refuses nulls, and the byte-array and
 * length-delimited variants all wrap the single Serialize method.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;
namespace Com.Quabeto.Core.Protocol.Payment.Mobile {

  #region Messages

  public class FinishTransationRequestMsg : global::Core.Payment.IFTARequest, IProtoBuf {

    public string TransactionId { get; set; }

    public string Store { get; set; }

    /// <summary>
    /// Merges the buffer into this same object, so fields absent from the buffer keep their current
    /// values.
    /// </summary>
    public IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static FinishTransationRequestMsg Deserialize(Stream stream) {
      FinishTransationRequestMsg instance = new FinishTransationRequestMsg();
      Deserialize(stream, instance);
      return instance;
    }

    public static FinishTransationRequestMsg DeserializeLengthDelimited(Stream stream) {
      FinishTransationRequestMsg instance = new FinishTransationRequestMsg();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static FinishTransationRequestMsg DeserializeLength(Stream stream, int length) {
      FinishTransationRequestMsg instance = new FinishTransationRequestMsg();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static FinishTransationRequestMsg Deserialize(byte[] buffer) {
      FinishTransationRequestMsg instance = new FinishTransationRequestMsg();
      using (MemoryStream ms = new MemoryStream(buffer)) {
        Deserialize(ms, instance);
      }
      return instance;
    }

    public static FinishTransationRequestMsg Deserialize(byte[] buffer, FinishTransationRequestMsg instance) {
      using (MemoryStream ms = new MemoryStream(buffer)) {
        Deserialize(ms, instance);
      }
      return instance;
    }

    /// <summary>
    /// Reads one key byte at a time until ReadByte returns -1, so the message must fill the rest of
    /// the stream; end of stream is the only way out of the loop.
    /// </summary>
    public static FinishTransationRequestMsg Deserialize(Stream stream, FinishTransationRequestMsg instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        if (!ReadField(stream, keyByte, instance)) {
          SkipUnknownField(stream, keyByte);
        }
      }
      return instance;
    }

    /// <summary>
    /// The prefix is relative, so adding the position just after it gives the absolute end offset;
    /// a prefix of 12 read leaving Position at 5 gives limit 17. The stream must support Position.
    /// </summary>
    public static FinishTransationRequestMsg DeserializeLengthDelimited(Stream stream, FinishTransationRequestMsg instance) {
      long limit = ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      return ReadUntil(stream, limit, instance);
    }

    public static FinishTransationRequestMsg DeserializeLength(Stream stream, int length, FinishTransationRequestMsg instance) {
      long limit = stream.Position + length;
      return ReadUntil(stream, limit, instance);
    }

    /// <summary>
    /// Landing exactly on limit ends the message; going past it throws, and running out of stream
    /// before reaching it throws EndOfStreamException.
    /// </summary>
    private static FinishTransationRequestMsg ReadUntil(Stream stream, long limit, FinishTransationRequestMsg instance) {
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new EndOfStreamException();
        }
        if (!ReadField(stream, keyByte, instance)) {
          SkipUnknownField(stream, keyByte);
        }
      }
      return instance;
    }

    private static bool ReadField(Stream stream, int keyByte, FinishTransationRequestMsg instance) {
      // Key bytes are (field << 3) | wire type: 10 is field 1 and 18 is field 2, both wire type 2
      // (length-delimited), which is why ReadString follows.
      switch (keyByte) {
        case 10:
          instance.TransactionId = ProtocolParser.ReadString(stream);
          return true;
        case 18:
          instance.Store = ProtocolParser.ReadString(stream);
          return true;
        default:
          return false;
      }
    }

    /// <summary>
    /// The first key byte and the stream go to ReadKey to decode the full key; field 0 is never
    /// valid in protocol buffers, so it signals a misaligned stream.
    /// </summary>
    private static void SkipUnknownField(Stream stream, int keyByte) {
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
    /// Both fields are required: a null TransactionId throws before anything is written, but a null
    /// Store throws after the TransactionId field is already in the stream.
    /// </summary>
    public static void Serialize(Stream stream, FinishTransationRequestMsg instance) {
      MemoryStream msField = ProtocolParser.Stack.Pop();
      if (instance.TransactionId == null) {
        throw new ProtocolBufferException("TransactionId is required by the proto specification.");
      }
      stream.WriteByte(10);
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.TransactionId));
      if (instance.Store == null) {
        throw new ProtocolBufferException("Store is required by the proto specification.");
      }
      stream.WriteByte(18);
      ProtocolParser.WriteBytes(stream, Encoding.UTF8.GetBytes(instance.Store));
      ProtocolParser.Stack.Push(msField);
    }

    public static byte[] SerializeToBytes(FinishTransationRequestMsg instance) {
      using (MemoryStream ms = new MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Serializes into a separate buffer first, because the length prefix must be known before the
    /// body is written.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, FinishTransationRequestMsg instance) {
      byte[] data = SerializeToBytes(instance);
      ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }

  #endregion
}

#endregion Designer generated code
