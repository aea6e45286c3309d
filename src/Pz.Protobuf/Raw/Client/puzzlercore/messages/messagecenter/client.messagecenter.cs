/*
 * Encodes and decodes two protocol buffer messages by hand with the SilentOrbit ProtocolParser
 * helpers. PuzzlerMessage nests a PuzzlerMessageIdentifier at field 1 and an
 * ExternalPlatformCredential at field 3, beside two varint fields, and PuzzlerMessageIdentifier
 * holds a string and an enum. Each class has three readers that share one field switch and differ
 * only in where they stop: at the end of the stream, after a varint length prefix's worth of
 * bytes, or after a byte count the caller gives. Nested messages are read through their
 * length-delimited reader. On write, each nested message is first serialized into a scratch stream
 * borrowed from ProtocolParser.Stack, so that its length can be written before its bytes. Reading
 * into an existing instance merges: scalars are overwritten and nested objects are filled in
 * place.
 */
#pragma warning disable 1591, 0612, 0618, 3021

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Messagecenter {
  #region Messages
  /// <summary>
  /// Fields by number are Id (1, nested), CreationTime (2, uint varint), Sender (3, nested) and
  /// CreatedSince (4, int varint). Serialize requires Id and Sender and writes all four fields in
  /// number order on every call.
  /// </summary>
  public class PuzzlerMessage : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    public PuzzlerMessageIdentifier Id { get; set; }

    public uint CreationTime { get; set; }

    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential Sender { get; set; }

    public int CreatedSince { get; set; }

    /// <summary>
    /// Reads buffer into this object rather than a new one, so fields absent from buffer keep their
    /// current values; the same object is returned.
    /// </summary>
    public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    public static PuzzlerMessage Deserialize(global::System.IO.Stream stream) {
      var message = new PuzzlerMessage();
      Deserialize(stream, message);
      return message;
    }

    /// <summary>
    /// Expects a varint byte count in front of the message, which is the layout
    /// SerializeLengthDelimited writes.
    /// </summary>
    public static PuzzlerMessage DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var message = new PuzzlerMessage();
      DeserializeLengthDelimited(stream, message);
      return message;
    }

    public static PuzzlerMessage DeserializeLength(global::System.IO.Stream stream, int length) {
      var message = new PuzzlerMessage();
      DeserializeLength(stream, length, message);
      return message;
    }

    /// <summary>
    /// Treats the whole array as one message with no length prefix; an empty array yields a message
    /// with Id and Sender null and both numbers zero.
    /// </summary>
    public static PuzzlerMessage Deserialize(byte[] buffer) {
      var message = new PuzzlerMessage();
      using (var memory = new global::System.IO.MemoryStream(buffer)) {
        Deserialize(memory, message);
      }
      return message;
    }

    public static PuzzlerMessage Deserialize(byte[] buffer, PuzzlerMessage instance) {
      using (var memory = new global::System.IO.MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    /// <summary>
    /// Stops only when ReadByte returns -1, so it consumes everything left in the stream and cannot
    /// read a message that is followed by other data.
    /// </summary>
    public static PuzzlerMessage Deserialize(global::System.IO.Stream stream, PuzzlerMessage instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        // Each case is a whole one-byte key, field number shifted left three bits plus wire type:
        // 10 is field 1 length-delimited, 16 is field 2 varint, 26 is field 3 length-delimited, 32
        // is field 4 varint. A key with another wire type or a multi-byte key falls through to the
        // generic path below.
        switch (keyByte) {
          case 10:
            // When Id already exists, the nested bytes are merged into it instead of replacing it,
            // so a field 1 that appears twice combines both parts.
            if (instance.Id == null) {
              instance.Id = PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream);
            } else {
              PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream, instance.Id);
            }
            continue;
          case 16:
            instance.CreationTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            continue;
          case 26:
            if (instance.Sender == null) {
              instance.Sender = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Sender);
            }
            continue;
          case 32:
            // The value is read as a 64-bit varint and cast to int, which keeps the low 32 bits. A
            // value of -1 written by Serialize as 0xFFFFFFFFFFFFFFFF, a ten-byte varint, comes
            // back as -1.
            instance.CreatedSince = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        // Any key not matched above is decoded in full from its first byte. Field number 0 is
        // invalid in protobuf and is treated as a corrupt stream; any other field is skipped
        // according to its wire type, so extra fields do not stop parsing.
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static PuzzlerMessage DeserializeLengthDelimited(global::System.IO.Stream stream, PuzzlerMessage instance) {
      // The length prefix is turned into an absolute end position, so the stream must support
      // Position.
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        // Ending beyond the limit means the last field ran across the declared end, for example a
        // limit of 20 with a field that finishes at 23. That throws instead of accepting the
        // overrun.
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        // The stream ran out before the limit, so the prefix promised more bytes than the stream
        // holds.
        if (keyByte == -1) {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 10:
            if (instance.Id == null) {
              instance.Id = PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream);
            } else {
              PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream, instance.Id);
            }
            continue;
          case 16:
            instance.CreationTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            continue;
          case 26:
            if (instance.Sender == null) {
              instance.Sender = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Sender);
            }
            continue;
          case 32:
            instance.CreatedSince = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static PuzzlerMessage DeserializeLength(global::System.IO.Stream stream, int length, PuzzlerMessage instance) {
      // Works like the length-delimited reader, but the caller supplies the byte count instead of
      // a prefix. With length 0 the loop exits at once and instance is left unchanged.
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 10:
            if (instance.Id == null) {
              instance.Id = PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream);
            } else {
              PuzzlerMessageIdentifier.DeserializeLengthDelimited(stream, instance.Id);
            }
            continue;
          case 16:
            instance.CreationTime = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            continue;
          case 26:
            if (instance.Sender == null) {
              instance.Sender = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Sender);
            }
            continue;
          case 32:
            instance.CreatedSince = (int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static void Serialize(global::System.IO.Stream stream, PuzzlerMessage instance) {
      // Scratch stream borrowed from ProtocolParser's shared Stack and handed back by the Push at
      // the end. Each nested message is written into it first because its length must be written
      // before its bytes.
      var fieldStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      // Each required-field check runs just before that field is written. When Sender is null, the
      // bytes for Id and CreationTime are already on stream at the moment the exception is thrown.
      if (instance.Id == null) {
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Id is required by the proto specification.");
      }
      stream.WriteByte(10);
      // The scratch stream is reused for both nested fields, so it is emptied before each one to
      // keep earlier content out of this field's length and bytes.
      fieldStream.SetLength(0);
      PuzzlerMessageIdentifier.Serialize(fieldStream, instance.Id);
      // Example: an identifier that serializes to 12 bytes goes out as key 10, varint 12, then
      // those 12 bytes.
      uint idLength = (uint)fieldStream.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, idLength);
      fieldStream.WriteTo(stream);
      // CreationTime has no null state and is written on every call, zero included; CreatedSince
      // below is written the same way.
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, instance.CreationTime);
      if (instance.Sender == null) {
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Sender is required by the proto specification.");
      }
      stream.WriteByte(26);
      fieldStream.SetLength(0);
      global::Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(fieldStream, instance.Sender);
      uint senderLength = (uint)fieldStream.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, senderLength);
      fieldStream.WriteTo(stream);
      stream.WriteByte(32);
      // Widening the int to ulong sign-extends negative values, which the cast to int in the
      // readers reverses.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CreatedSince);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(fieldStream);
    }

    /// <summary>
    /// Writes into a fresh MemoryStream and copies it to an array, so when Serialize throws, no
    /// array is returned.
    /// </summary>
    public static byte[] SerializeToBytes(PuzzlerMessage instance) {
      using (var memory = new global::System.IO.MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// Serializes to an array first because the varint length prefix must be known before the body
    /// is written.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, PuzzlerMessage instance) {
      byte[] data = SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }

  /// <summary>
  /// Fields are PlatformMessageId (1, string) and Type (2, enum as varint). Serialize requires
  /// PlatformMessageId.
  /// </summary>
  public class PuzzlerMessageIdentifier : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    public string PlatformMessageId { get; set; }

    public PuzzlerMessageType Type { get; set; }

    public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    public static PuzzlerMessageIdentifier Deserialize(global::System.IO.Stream stream) {
      var identifier = new PuzzlerMessageIdentifier();
      Deserialize(stream, identifier);
      return identifier;
    }

    public static PuzzlerMessageIdentifier DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var identifier = new PuzzlerMessageIdentifier();
      DeserializeLengthDelimited(stream, identifier);
      return identifier;
    }

    public static PuzzlerMessageIdentifier DeserializeLength(global::System.IO.Stream stream, int length) {
      var identifier = new PuzzlerMessageIdentifier();
      DeserializeLength(stream, length, identifier);
      return identifier;
    }

    public static PuzzlerMessageIdentifier Deserialize(byte[] buffer) {
      var identifier = new PuzzlerMessageIdentifier();
      using (var memory = new global::System.IO.MemoryStream(buffer)) {
        Deserialize(memory, identifier);
      }
      return identifier;
    }

    public static PuzzlerMessageIdentifier Deserialize(byte[] buffer, PuzzlerMessageIdentifier instance) {
      using (var memory = new global::System.IO.MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static PuzzlerMessageIdentifier Deserialize(global::System.IO.Stream stream, PuzzlerMessageIdentifier instance) {
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        switch (keyByte) {
          case 10:
            // A repeated field 1 replaces the earlier string rather than appending to it.
            instance.PlatformMessageId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 16:
            // The varint is cast to int and then to PuzzlerMessageType with no range check, so a
            // number with no named member is stored as it is.
            instance.Type = (PuzzlerMessageType)(int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static PuzzlerMessageIdentifier DeserializeLengthDelimited(global::System.IO.Stream stream, PuzzlerMessageIdentifier instance) {
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 10:
            instance.PlatformMessageId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 16:
            instance.Type = (PuzzlerMessageType)(int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static PuzzlerMessageIdentifier DeserializeLength(global::System.IO.Stream stream, int length, PuzzlerMessageIdentifier instance) {
      long limit = stream.Position + length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          }
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
        }
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          throw new global::System.IO.EndOfStreamException();
        }
        switch (keyByte) {
          case 10:
            instance.PlatformMessageId = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
            continue;
          case 16:
            instance.Type = (PuzzlerMessageType)(int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
        }
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static void Serialize(global::System.IO.Stream stream, PuzzlerMessageIdentifier instance) {
      var fieldStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.PlatformMessageId == null) {
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("PlatformMessageId is required by the proto specification.");
      }
      stream.WriteByte(10);
      // The string is encoded as UTF-8 and written by WriteBytes with a varint length prefix, the
      // form the case 10 branch reads back with ReadString.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.PlatformMessageId));
      stream.WriteByte(16);
      // The enum goes out as its int value widened to ulong, the reverse of the double cast in the
      // readers.
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)(int)instance.Type);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(fieldStream);
    }

    public static byte[] SerializeToBytes(PuzzlerMessageIdentifier instance) {
      using (var memory = new global::System.IO.MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    public static void SerializeLengthDelimited(global::System.IO.Stream stream, PuzzlerMessageIdentifier instance) {
      byte[] data = SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
  #endregion
}

#pragma warning restore 1591, 0612, 0618, 3021
