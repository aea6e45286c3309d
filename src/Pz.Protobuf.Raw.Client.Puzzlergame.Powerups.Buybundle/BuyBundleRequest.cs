/*
 * Maps a bundle purchase request to and from the protobuf wire format, carrying a required request
 * header, an integer bundle id and a boolean flag as fields 1, 2 and 3. Decoding goes through
 * three overloads that share one key-byte switch and differ only in where the message ends: end of
 * stream, a varint length prefix, or a caller-given length. The factory and byte-array overloads
 * feed into them. Encoding writes the header into a scratch stream from ProtocolParser.Stack to
 * learn its length, then writes the two scalar fields directly.
 */
#pragma warning disable 1591, 0612, 0618, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;
using System.IO;
namespace Pz.Protobuf.Raw.Client.Puzzlergame.Powerups.Buybundle {
  public class BuyBundleRequest : pb::IProtoBuf {

    #region Properties

    /// <summary>Default value is null</summary>
    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader Header { get; set; }

    /// <summary>Default value is 0</summary>
    public int BundleId { get; set; }

    /// <summary>Default value is false</summary>
    public bool TreatAsNonPayUser { get; set; }
    #endregion

    /// <summary>
    /// Decodes into this instance. Fields absent from buffer keep their current values, except
    /// TreatAsNonPayUser, which is reset.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public static BuyBundleRequest Deserialize(Stream stream) {
      BuyBundleRequest instance = new BuyBundleRequest();
      Deserialize(stream, instance);
      return instance;
    }

    public static BuyBundleRequest DeserializeLengthDelimited(Stream stream) {
      BuyBundleRequest instance = new BuyBundleRequest();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static BuyBundleRequest DeserializeLength(Stream stream, int length) {
      BuyBundleRequest instance = new BuyBundleRequest();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static BuyBundleRequest Deserialize(byte[] buffer) {
      BuyBundleRequest instance = new BuyBundleRequest();
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    public static BuyBundleRequest Deserialize(byte[] buffer, BuyBundleRequest instance) {
      using (var ms = new MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }

    /// <summary>
    /// Key bytes are (field &lt;&lt; 3) | wire type: 10 is field 1 length-delimited, 16 is field 2
    /// varint, and 24 is field 3 varint.
    /// </summary>
    public static BuyBundleRequest Deserialize(Stream stream, BuyBundleRequest instance) {
      // Only the flag is reset before reading. BundleId and Header keep their prior values when
      // the input lacks them.
      instance.TreatAsNonPayUser = false;
      while(true)
      {
        int keyByte = stream.ReadByte();
        // End of stream is the normal end of the message for this overload.
        if (keyByte == -1)
          break;
        switch (keyByte)
        {
          case 10:
            // A repeated field 1 is passed to the header decoder together with the existing header
            // instead of replacing it.
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            // Reads a 64-bit varint and truncates it to int. A negative id written by Serialize
            // comes back intact: -1 sign-extends to 0xFFFFFFFFFFFFFFFF and casts back to -1.
            instance.BundleId = (int) pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.TreatAsNonPayUser = pb::ProtocolParser.ReadBool(stream);
            continue;
          default:
            // Handles unknown or multi-byte keys. ReadKey finishes the key from the first byte,
            // and SkipKey then skips the field according to its wire type.
            pb::Key key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            // Field 0 cannot occur in valid protobuf, so it indicates corrupt or misaligned input.
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      
      return instance;
    }

    /// <summary>
    /// Reads a varint byte count and stops at exactly that many bytes past the current Position. It
    /// throws if a field read overruns that limit.
    /// </summary>
    public static BuyBundleRequest DeserializeLengthDelimited(Stream stream, BuyBundleRequest instance) {
      instance.TreatAsNonPayUser = false;
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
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
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.BundleId = (int) pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.TreatAsNonPayUser = pb::ProtocolParser.ReadBool(stream);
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

    public static BuyBundleRequest DeserializeLength(Stream stream, int length, BuyBundleRequest instance) {
      instance.TreatAsNonPayUser = false;
      // The caller supplies the byte count instead of a prefix; otherwise this matches the
      // length-delimited overload.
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
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.BundleId = (int) pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 24:
            instance.TreatAsNonPayUser = pb::ProtocolParser.ReadBool(stream);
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
    /// Header is mandatory, and a null Header throws. BundleId and TreatAsNonPayUser are always
    /// written, even when they are 0 or false.
    /// </summary>
    public static void Serialize(Stream stream, BuyBundleRequest instance) {
      // A scratch stream borrowed from the shared ProtocolParser.Stack, used to measure the header
      // and pushed back at the end.
      var msField0 = pb::ProtocolParser.Stack.Pop();
      if(instance.Header == null) {
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      }
      stream.WriteByte(10);
      // Cleared before use so that bytes left by a prior user are neither counted nor copied.
      msField0.SetLength(0);
      global::Com.Elroria.Echaplatformserver.Protobuf.Common.RequestHeader.Serialize(msField0, instance.Header);
      uint sizeHeader = (uint)msField0.Length;
      // The header's length prefix can only be known after the header has been encoded into the
      // scratch stream.
      pb::ProtocolParser.WriteUInt32(stream, sizeHeader);
      msField0.WriteTo(stream);
      stream.WriteByte(16);
      // Casting a negative int to ulong sign-extends it, so a negative id takes the full ten-byte
      // varint.
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.BundleId);
      stream.WriteByte(24);
      pb::ProtocolParser.WriteBool(stream, instance.TreatAsNonPayUser);
      pb::ProtocolParser.Stack.Push(msField0);
    }

    /// <summary>
    /// Returns the bare message bytes with no length prefix.
    /// </summary>
    public static byte[] SerializeToBytes(BuyBundleRequest instance) {
      using (var ms = new MemoryStream())
      {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    /// <summary>
    /// Encodes fully first to know the size, then writes the varint size and the bytes, matching
    /// DeserializeLengthDelimited.
    /// </summary>
    public static void SerializeLengthDelimited(Stream stream, BuyBundleRequest instance) {
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint) buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
  }
  
}

#endregion
#pragma warning restore 1591, 0612, 3021
