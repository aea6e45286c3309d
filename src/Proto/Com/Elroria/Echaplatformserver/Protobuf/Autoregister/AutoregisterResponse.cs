/*
 * Holds an autoregister reply and converts it to and from the protocol buffer wire format using
 * the SilentOrbit parser. It has six fields: a response header, an error code, player data, a
 * session id string, a game state and a boolean flag. The three message-typed fields are read and
 * written by their own types' DeserializeLengthDelimited and Serialize methods. Every Deserialize
 * overload, and ToObject, ends in one of three loops that differ only in where the message stops:
 * at end of stream, at a length read from a prefix, or at a length the caller gives. Serialize
 * writes the fields in order 1 to 6, measuring each nested message in a pooled MemoryStream so its
 * length can be written before its bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::SilentOrbit.ProtocolBuffers;
using pbc = global::System.Collections.Generic;
using scg = global::System.Collections.Generic;
namespace Com.Elroria.Echaplatformserver.Protobuf.Autoregister {

  public class AutoregisterResponse : pb::IProtoBuf {
    public AutoregisterResponse() {}
    
    /// <summary>
    /// Field 1 and the only required one: Serialize throws when this is null.
    /// </summary>
    private global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader _Header;
    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header {
      get { return _Header; }
      set { _Header = value; }
    }
    
    /// <summary>
    /// Starts at 0, and all three deserialize loops reset it to this value before reading, so a
    /// message without field 2 reads as PLATFORM_NOT_SUPPORTED.
    /// </summary>
    private global::Com.Elroria.Echaplatformserver.Protobuf.Autoregister.AutoregisterResponse.CustomError _customError = CustomError.PLATFORM_NOT_SUPPORTED;
    public global::Com.Elroria.Echaplatformserver.Protobuf.Autoregister.AutoregisterResponse.CustomError customError {
      get { return _customError; }
      set { _customError = value; }
    }
    
    /// <summary>
    /// Optional field 3: Serialize writes it only when it is non-null. On read, an existing object
    /// is filled in place instead of being replaced.
    /// </summary>
    private global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData _PlayerData;
    public global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData PlayerData {
      get { return _PlayerData; }
      set { _PlayerData = value; }
    }
    
    /// <summary>
    /// Null means absent, and Serialize then skips field 4. An empty string is still written, as
    /// key 34 followed by a zero length.
    /// </summary>
    private string _SessionId = null;
    public string SessionId {
      get { return _SessionId; }
      set { _SessionId = value; }
    }
    
    private global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState _GameState;
    public global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState GameState {
      get { return _GameState; }
      set { _GameState = value; }
    }
    
    /// <summary>
    /// Field 6 is always written, so false also goes on the wire.
    /// </summary>
    private bool _AccountExisted = default(bool);
    public bool AccountExisted {
      get { return _AccountExisted; }
      set { _AccountExisted = value; }
    }
  
    /// <summary>
    /// Parses into this existing instance, so any field missing from the buffer keeps its current
    /// value, except customError, which is reset.
    /// </summary>
    public pb::IProtoBuf ToObject(byte[] buffer) {
      return Deserialize(buffer, this);
    }
    public static AutoregisterResponse Deserialize(global::System.IO.Stream stream) {
      var instance = new AutoregisterResponse();
      Deserialize(stream, instance);
      return instance;
    }
    public static AutoregisterResponse DeserializeLengthDelimited(global::System.IO.Stream stream) {
      var instance = new AutoregisterResponse();
      DeserializeLengthDelimited(stream, instance);
      return instance;
    }
    public static AutoregisterResponse DeserializeLength(global::System.IO.Stream stream, int length) {
      var instance = new AutoregisterResponse();
      DeserializeLength(stream, length, instance);
      return instance;
    }
    /// <summary>
    /// Treats the whole buffer as one message; the MemoryStream is disposed once the read is done.
    /// </summary>
    public static AutoregisterResponse Deserialize(byte[] buffer) {
      var instance = new AutoregisterResponse();
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    public static AutoregisterResponse Deserialize(byte[] buffer, AutoregisterResponse instance) {
      using (var ms = new global::System.IO.MemoryStream(buffer))
        Deserialize(ms, instance);
      return instance;
    }
    /// <summary>
    /// Reads until ReadByte returns -1, so the stream must end where the message ends. Any bytes
    /// after the message would be parsed as more fields.
    /// </summary>
    public static AutoregisterResponse Deserialize(global::System.IO.Stream stream, AutoregisterResponse instance) {
      // Reset first because field 2 may be absent. No other property is reset, so reading into a
      // used instance merges: nested messages are updated in place, and SessionId and
      // AccountExisted keep their old values when absent.
      instance.customError = CustomError.PLATFORM_NOT_SUPPORTED;
      while (true)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          break;
        // Each case is a one-byte key, computed as field number << 3 | wire type. 10 is field 1
        // length-delimited, 16 is field 2 varint, 26, 34 and 42 are fields 3 to 5
        // length-delimited, and 48 is field 6 varint.
        switch (keyByte)
        {
          case 10:
            // A header already present is merged into, not replaced, so earlier values survive
            // unless this read overwrites them.
            if(instance.Header == null)
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            // The enum cast does not check range, so a wire value such as 12 is stored as an
            // unnamed CustomError rather than rejected.
            instance.customError = (global::Com.Elroria.Echaplatformserver.Protobuf.Autoregister.AutoregisterResponse.CustomError)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if(instance.PlayerData == null)
              instance.PlayerData = global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
            continue;
          case 34:
            // ReadString reads a varint byte count and then that many UTF-8 bytes.
            instance.SessionId = pb::ProtocolParser.ReadString(stream);
            continue;
          case 42:
            if(instance.GameState == null)
              instance.GameState = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.GameState);
            continue;
          case 48:
            instance.AccountExisted = pb::ProtocolParser.ReadBool(stream);
            continue;
          // Unknown fields, and keys for field numbers of 16 or more (which need more than one
          // byte), land here. ReadKey finishes decoding the key, and SkipKey steps over the value
          // according to its wire type, so unrecognised fields are ignored.
          default:
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            // A field number of 0 is never valid in a key, so it throws ProtocolBufferException
            // instead of skipping.
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      return instance;
    }
    public static AutoregisterResponse DeserializeLengthDelimited(global::System.IO.Stream stream, AutoregisterResponse instance) {
      instance.customError = CustomError.PLATFORM_NOT_SUPPORTED;
      // The varint length is added to Position to get an absolute end offset. For example, a
      // prefix of 7 read from position 0 leaves Position at 1, so the limit is 8. The stream must
      // support Position.
      long limit = pb::ProtocolParser.ReadUInt32(stream);
      limit += stream.Position;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        // Within the declared length, end of stream means the message was cut short, so this
        // throws. The plain Deserialize instead treats -1 as a normal end.
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if(instance.Header == null)
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.customError = (global::Com.Elroria.Echaplatformserver.Protobuf.Autoregister.AutoregisterResponse.CustomError)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if(instance.PlayerData == null)
              instance.PlayerData = global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
            continue;
          case 34:
            instance.SessionId = pb::ProtocolParser.ReadString(stream);
            continue;
          case 42:
            if(instance.GameState == null)
              instance.GameState = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.GameState);
            continue;
          case 48:
            instance.AccountExisted = pb::ProtocolParser.ReadBool(stream);
            continue;
          default:
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      // If a field's value ran past the limit, Position is now beyond it. This fails instead of
      // silently using bytes that belong to whatever follows.
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    /// <summary>
    /// Same loop as DeserializeLengthDelimited, but the length comes from the caller and no prefix
    /// is read. For example, length 20 at position 100 gives a limit of 120.
    /// </summary>
    public static AutoregisterResponse DeserializeLength(global::System.IO.Stream stream, int length, AutoregisterResponse instance) {
      instance.customError = CustomError.PLATFORM_NOT_SUPPORTED;
      long limit = stream.Position + length;
      while (stream.Position < limit)
      {
        int keyByte = stream.ReadByte();
        if (keyByte == -1)
          throw new global::System.IO.EndOfStreamException();
        switch (keyByte)
        {
          case 10:
            if(instance.Header == null)
              instance.Header = global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
            continue;
          case 16:
            instance.customError = (global::Com.Elroria.Echaplatformserver.Protobuf.Autoregister.AutoregisterResponse.CustomError)pb::ProtocolParser.ReadUInt64(stream);
            continue;
          case 26:
            if(instance.PlayerData == null)
              instance.PlayerData = global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.DeserializeLengthDelimited(stream, instance.PlayerData);
            continue;
          case 34:
            instance.SessionId = pb::ProtocolParser.ReadString(stream);
            continue;
          case 42:
            if(instance.GameState == null)
              instance.GameState = global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream);
            else
              global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.DeserializeLengthDelimited(stream, instance.GameState);
            continue;
          case 48:
            instance.AccountExisted = pb::ProtocolParser.ReadBool(stream);
            continue;
          default:
            var key = pb::ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0)
              throw new pb::ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            pb::ProtocolParser.SkipKey(stream, key);
            continue;
        }
      }
      if (stream.Position != limit)
        throw new pb::ProtocolBufferException("Read past max limit");
      return instance;
    }
    
    public byte[] ToBytes() {
      return SerializeToBytes(this);
    }
    public static void Serialize(global::System.IO.Stream stream, AutoregisterResponse instance) {
      // A MemoryStream taken from ProtocolParser.Stack serves as scratch space: each nested
      // message is written into it first so its byte count can be written as a varint before the
      // bytes are copied to the stream.
      var msBuffer = pb::ProtocolParser.Stack.Pop();
      // This check runs before anything is written, so a null Header leaves the output stream
      // untouched.
      if (instance.Header == null)
        throw new pb::ProtocolBufferException("Header is required by the proto specification.");
      stream.WriteByte(10);
      // The same scratch buffer is reused for Header, PlayerData and GameState, so it is emptied
      // before each one.
      msBuffer.SetLength(0);
      global::Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msBuffer, instance.Header);
      uint HeaderSize = (uint)msBuffer.Length;
      pb::ProtocolParser.WriteUInt32(stream, HeaderSize);
      msBuffer.WriteTo(stream);
      stream.WriteByte(16);
      // Always written, even when it is 0.
      pb::ProtocolParser.WriteUInt64(stream, (ulong) instance.customError);
      if (instance.PlayerData != null) {
        stream.WriteByte(26);
        msBuffer.SetLength(0);
        global::Com.Elroria.Echaplatformserver.Protobuf.Common.PlayerData.Serialize(msBuffer, instance.PlayerData);
        uint PlayerDataSize = (uint)msBuffer.Length;
        pb::ProtocolParser.WriteUInt32(stream, PlayerDataSize);
        msBuffer.WriteTo(stream);
      }
      if (instance.SessionId != null) {
        stream.WriteByte(34);
        // WriteBytes writes the byte count and then the bytes. The count is UTF-8 bytes, not
        // characters: "é" is one character but two bytes.
        pb::ProtocolParser.WriteBytes(stream, global::System.Text.Encoding.UTF8.GetBytes(instance.SessionId));
      }
      if (instance.GameState != null) {
        stream.WriteByte(42);
        msBuffer.SetLength(0);
        global::Com.Elroria.Echaplatformserver.Protobuf.Gamestate.GameState.Serialize(msBuffer, instance.GameState);
        uint GameStateSize = (uint)msBuffer.Length;
        pb::ProtocolParser.WriteUInt32(stream, GameStateSize);
        msBuffer.WriteTo(stream);
      }
      stream.WriteByte(48);
      pb::ProtocolParser.WriteBool(stream, instance.AccountExisted);
      // Returns the scratch buffer to the shared stack for later Serialize calls.
      pb::ProtocolParser.Stack.Push(msBuffer);
    }
    public static byte[] SerializeToBytes(AutoregisterResponse instance) {
      using (var ms = new global::System.IO.MemoryStream()) {
        Serialize(ms, instance);
        return ms.ToArray();
      }
    }
    /// <summary>
    /// Serializes into an array first because the length prefix must come before the content. The
    /// output matches what DeserializeLengthDelimited expects.
    /// </summary>
    public static void SerializeLengthDelimited(global::System.IO.Stream stream, AutoregisterResponse instance) {
      byte[] data = SerializeToBytes(instance);
      pb::ProtocolParser.WriteUInt32(stream, (uint) data.Length);
      stream.Write(data, 0, data.Length);
    }
    /// <summary>
    /// The numeric values are what field 2 carries on the wire. 0 is the value assumed when the
    /// field is missing.
    /// </summary>
    public enum CustomError {
            
      PLATFORM_NOT_SUPPORTED = 0,
            
      SERVER_FULL = 1,
            
      BUFFER_SLOT_1 = 2,
            
      BUFFER_SLOT_2 = 3,
            
      BUFFER_SLOT_3 = 4,
            
      BUFFER_SLOT_4 = 5,
            
      BUFFER_SLOT_5 = 6,
            
      BUFFER_SLOT_6 = 7,
            
      BUFFER_SLOT_7 = 8,
            
      BUFFER_SLOT_8 = 9
    }
  
  }
  
}

#endregion
