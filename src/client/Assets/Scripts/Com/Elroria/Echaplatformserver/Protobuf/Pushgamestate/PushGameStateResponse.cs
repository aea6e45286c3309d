/*
 * Encodes and decodes PushGameStateResponse with the SilentOrbit ProtocolParser helpers. The
 * message holds a ResponseHeader at field 1, a CustomError code at field 2 and a GameState at
 * field 3. Its three readers share one field switch and differ only in where they stop: at the end
 * of the stream, after a varint length prefix, or after a length the caller gives. Each reader
 * first resets customError to its zero member, so a missing field 2 reads as UNUSED_SLOT_1, while
 * Header and GameState are merged into any objects already present. Serialize requires Header,
 * always writes customError and writes GameState only when it is set.
 */
#pragma warning disable 1591, 0612, 0618, 3021

namespace Com.Elroria.Echaplatformserver.Protobuf.Pushgamestate {
  #region Messages
  public class PushGameStateResponse : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    /// <summary>
    /// Wire values 0 to 9 for field 2. The zero member is what every reader assigns before parsing,
    /// so it is also what a message without field 2 yields.
    /// </summary>
    public enum CustomError : int {
      UNUSED_SLOT_1 = 0,
      UNUSED_SLOT_2 = 1,
      PLAYER_CHEATED = 2,
      INVALID_ACTION = 3,
      BUFFER_SLOT_1 = 4,
      BUFFER_SLOT_2 = 5,
      BUFFER_SLOT_3 = 6,
      BUFFER_SLOT_4 = 7,
      BUFFER_SLOT_5 = 8,
      BUFFER_SLOT_6 = 9,
    }

    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

    /// <summary>
    /// Can hold a number with no named member, because the readers cast the wire value to
    /// CustomError without checking it.
    /// </summary>
    public CustomError customError { get; set; }

    public global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState GameState { get; set; }

    public global::SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }

    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }

    public static PushGameStateResponse Deserialize(global::System.IO.Stream stream) {
      var message = new PushGameStateResponse();
      Deserialize(stream, message);
      return message;
    }

    public static PushGameStateResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var message = new PushGameStateResponse();
      DeserializeLengthDelimited(stream, message);
      return message;
    }

    public static PushGameStateResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      var message = new PushGameStateResponse();
      DeserializeLength(stream, length, message);
      return message;
    }

    public static PushGameStateResponse Deserialize(byte[] buffer) {
      var message = new PushGameStateResponse();
      using (var memory = new global::System.IO.MemoryStream(buffer)) {
        Deserialize(memory, message);
      }
      return message;
    }

    /// <summary>
    /// Merges buffer into instance: Header and GameState keep their objects and take in the new
    /// bytes, but the stream reader first resets customError.
    /// </summary>
    public static PushGameStateResponse Deserialize(byte[] buffer, PushGameStateResponse instance) {
      using (var memory = new global::System.IO.MemoryStream(buffer)) {
        Deserialize(memory, instance);
      }
      return instance;
    }

    public static PushGameStateResponse Deserialize(global::System.IO.Stream stream, PushGameStateResponse instance) {
      // Resetting before the loop stops a reused instance from keeping an earlier customError when
      // the new bytes lack field 2. Header and GameState get no such reset and keep their objects.
      instance.customError = CustomError.UNUSED_SLOT_1;
      while (true) {
        int keyByte = stream.ReadByte();
        if (keyByte == -1) {
          break;
        }
        switch (keyByte) {
          case 10:
            // An existing Header is filled in place, so any of its fields that the new bytes omit
            // keep their earlier values.
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.customError = (CustomError)(int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if (instance.GameState == null) {
              instance.GameState = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.GameState);
            }
            continue;
        }
        // Keys outside the three known fields are decoded in full. Field number 0 throws as a
        // corrupt stream, and any other field is skipped by its wire type.
        var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
        if (key.Field == 0u) {
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
        }
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
      }
      return instance;
    }

    public static PushGameStateResponse DeserializeLengthDelimited(global::System.IO.Stream stream, PushGameStateResponse instance) {
      // The reset happens before the prefix is read, so it applies even when the prefix is 0 and
      // no fields follow.
      instance.customError = CustomError.UNUSED_SLOT_1;
      long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
      // Example: a prefix of 40, with Position at 3 after reading it, gives a limit of 43, and the
      // loop must finish exactly at byte 43.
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
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.customError = (CustomError)(int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if (instance.GameState == null) {
              instance.GameState = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.GameState);
            }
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

    public static PushGameStateResponse DeserializeLength(global::System.IO.Stream stream, int length, PushGameStateResponse instance) {
      instance.customError = CustomError.UNUSED_SLOT_1;
      // The caller's length replaces the prefix. A negative length puts the limit behind Position,
      // so the first check throws "Read past max limit".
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
            if (instance.Header == null) {
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            }
            continue;
          case 16:
            instance.customError = (CustomError)(int)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if (instance.GameState == null) {
              instance.GameState = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
            } else {
              global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.GameState);
            }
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

    public static void Serialize(global::System.IO.Stream stream, PushGameStateResponse instance) {
      // Scratch stream borrowed from ProtocolParser's shared Stack and pushed back at the end.
      // Header and GameState are serialized into it first so that their length can be written
      // before their bytes.
      var fieldStream = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
      if (instance.Header == null) {
        throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
      }
      stream.WriteByte(10);
      // The scratch stream is emptied before each nested message so that bytes left in it earlier
      // do not count toward this field's length.
      fieldStream.SetLength(0);
      global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(fieldStream, instance.Header);
      uint headerLength = (uint)fieldStream.Length;
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, headerLength);
      fieldStream.WriteTo(stream);
      // customError is written on every call, so even UNUSED_SLOT_1 costs two bytes: key 16 and
      // varint 0.
      stream.WriteByte(16);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)(int)instance.customError);
      // GameState is the only field that may be left out. When it is null, no key 26 is written,
      // and a reader then leaves GameState as it was, which is null for a new message.
      if (instance.GameState != null) {
        stream.WriteByte(26);
        fieldStream.SetLength(0);
        global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.Serialize(fieldStream, instance.GameState);
        uint gameStateLength = (uint)fieldStream.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, gameStateLength);
        fieldStream.WriteTo(stream);
      }
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(fieldStream);
    }

    public static byte[] SerializeToBytes(PushGameStateResponse instance) {
      using (var memory = new global::System.IO.MemoryStream()) {
        Serialize(memory, instance);
        return memory.ToArray();
      }
    }

    /// <summary>
    /// Serializes to an array first so that the varint byte count can be written ahead of the body,
    /// the layout DeserializeLengthDelimited reads.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, PushGameStateResponse instance) {
      byte[] data = SerializeToBytes(instance);
      global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
      stream.Write(data, 0, data.Length);
    }
  }
  #endregion

}

#pragma warning restore 1591, 0612, 0618, 3021
