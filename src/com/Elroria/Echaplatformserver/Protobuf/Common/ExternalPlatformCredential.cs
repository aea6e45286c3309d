/*
 * Reads and writes a two-field protocol buffer message that holds a platform enum and a user id
 * string. Every Deserialize overload ends in one of three loops. Each loop reads a one-byte key,
 * dispatches on it and skips unknown fields. The loops differ only in where the message ends: at
 * end of stream, at a varint length prefix, or at a length the caller gives. Serialize writes
 * field 1 and then field 2 straight to the stream, and SerializeToBytes and
 * SerializeLengthDelimited wrap it to produce a byte array or a length-prefixed copy.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using System.Collections.Generic;

namespace Com.Elroria.Echaplatformserver.Protobuf.Common {
  public class ExternalPlatformCredential : pb::IProtoBuf {
    public ExternalPlatformCredential() {}
    public ExternalPlatform Platform { get; set; }

    public string PlatformUserId { get; set; }

    /// <summary>
    /// Merges the buffer into this instance rather than a fresh one, so fields absent from the
    /// buffer keep their current values.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }

    #region Deserialization

    public static ExternalPlatformCredential Deserialize(global::System.IO.Stream stream) {
      var instance = new ExternalPlatformCredential();
      Deserialize(stream, instance);
      return instance;
    }

    public static ExternalPlatformCredential DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new ExternalPlatformCredential();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }

    public static ExternalPlatformCredential DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new ExternalPlatformCredential();
      DeserializeLength(stream, length, instance);
      return instance;
    }

    public static ExternalPlatformCredential Deserialize(byte[] buffer) {
      var instance = new ExternalPlatformCredential();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Reads into an instance the caller supplies; with an empty buffer the first ReadByte returns
    /// -1 and the instance comes back unchanged.
    /// </summary>
    public static ExternalPlatformCredential Deserialize(byte[] buffer, ExternalPlatformCredential instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    
    /// <summary>
    /// Treats everything up to end of stream as the message, so nothing may follow it in the
    /// stream; a repeated key overwrites the earlier value.
    /// </summary>
    public static ExternalPlatformCredential Deserialize(global::System.IO.Stream stream, ExternalPlatformCredential instance) {
      while(true)
      {
        int key = stream.ReadByte();
        switch(key){
          case -1: 
            return instance;
          // Key 8 is field 1 with varint wire type (1 << 3 | 0); the varint is cast straight to
          // the enum, so numbers the enum does not name are kept as read.
          case 8:
            instance.Platform = (ExternalPlatform) pb::ProtocolParser.ReadUInt64(stream); continue;
          // Key 18 is field 2 with length-delimited wire type (2 << 3 | 2), read as a
          // length-prefixed string.
          case 18:
            instance.PlatformUserId = pb::ProtocolParser.ReadString(stream); continue;
          default:
            // Any other byte starts a key that may span more bytes; ReadKey finishes decoding it
            // so SkipKey can step over the value of the unknown field.
            var pair = pb::ProtocolParser.ReadKey((byte)key, stream);
            uint field = pair.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, pair);
            continue;
        }
      }
    }

    public static ExternalPlatformCredential DeserializeLengthDelimited(global::System.IO.Stream stream, ExternalPlatformCredential instance) {
      // The varint prefix gives the message size, and adding the current Position turns it into an
      // absolute end offset, so the stream must support Position.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while(true)
      {
        if (stream.Position >= limit)
        {
          // Landing exactly on the limit ends the message; landing beyond it means the last field
          // ran past the declared size.
          if (stream.Position == limit)
            return instance;
          else
            throw new pb::ProtocolBufferException("Read past max limit");
        }
        int key = stream.ReadByte();
        // Inside the limit, end of stream means the data was cut short, unlike the unbounded loop
        // where it ends the message normally.
        if (key == -1)
          throw new global::System.IO.EndOfStreamException();
        switch(key){
          case 8:
            instance.Platform = (ExternalPlatform) pb::ProtocolParser.ReadUInt64(stream); continue;
          case 18:
            instance.PlatformUserId = pb::ProtocolParser.ReadString(stream); continue;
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

    public static ExternalPlatformCredential DeserializeLength(global::System.IO.Stream stream, int length, ExternalPlatformCredential instance) {
      // Uses the same bounded loop as the length-delimited reader, but the caller supplies the
      // size instead of a prefix in the stream; with Position 10 and length 6, reading stops at
      // offset 16.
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
          case 8:
            instance.Platform = (ExternalPlatform) pb::ProtocolParser.ReadUInt64(stream); continue;
          case 18:
            instance.PlatformUserId = pb::ProtocolParser.ReadString(stream); continue;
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

    public static void Serialize(global::System.IO.Stream stream, ExternalPlatformCredential instance) {
      var msField_Header = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Field 1 is always written, even when Platform holds its zero value.
      stream.WriteByte(8);
      pb::ProtocolParser.WriteUInt64(stream, (ulong)instance.Platform);
      // This check runs after field 1 has been written, so when the user id is null the stream
      // already holds those bytes at the moment the exception is thrown.
      if (instance.PlatformUserId == null) throw new pb::ProtocolBufferException("PlatformUserId is required by the proto specification.");
      stream.WriteByte(18);
      // Strings go out as UTF-8 bytes behind a varint length, which is the form ReadString reads
      // back.
      pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.PlatformUserId));
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField_Header);
    }


    public static byte[] SerializeToBytes(ExternalPlatformCredential instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }

    
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, ExternalPlatformCredential instance) {
      // Serializes into a temporary array first because the length prefix must be known before any
      // message bytes are written.
      byte[] buffer = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
      stream.Write(buffer, 0, buffer.Length);
    }
    #endregion

  }
  
}
#endregion

#pragma warning restore 1591, 0612, 3021
