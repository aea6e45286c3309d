/*
 * Converts a quest list response to and from the protocol buffer wire format: an optional response
 * header, a repeated list of quests, and an error code carried as a varint. Every deserializer
 * first makes sure the list exists and resets the error code to its zero value, then runs one key
 * loop that stops at the end of the stream, at a varint length prefix or at a length the caller
 * gives. Nested header and quest messages are handled by their own length-delimited methods.
 * Serialize writes them through a pooled scratch stream so each length can be written ahead of its
 * bytes.
 */
namespace Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist
{
	public class GetQuestListResponse : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header { get; set; }

    /// <summary>
    /// Field 2, repeated; read entries are appended in the order they appear.
    /// </summary>
    public System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest> QuestList { get; set; }

    /// <summary>
    /// Field 3, a varint; every deserializer sets it to INVALID_SLOT before reading, so data
    /// without field 3 leaves it at 0.
    /// </summary>
    public Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.GetQuestListResponse.CustomError customError { get; set; }

    /// <summary>
    /// INVALID_SLOT is the only named value and equals 0, the value left when field 3 is absent.
    /// </summary>
    public enum CustomError
    {
      INVALID_SLOT = 0,
    }

    /// <summary>
    /// Reads the buffer into this instance; the quest list is extended, not cleared, while
    /// customError is reset first.
    /// </summary>
    public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject (byte[] buffer)
    {
      return Deserialize (buffer, this);
    }

    public static GetQuestListResponse Deserialize (System.IO.Stream stream)
    {
      GetQuestListResponse instance = new GetQuestListResponse ();
      Deserialize (stream, instance);
      return instance;
    }

    public static GetQuestListResponse DeserializeLengthDelimited (System.IO.Stream stream)
    {
      GetQuestListResponse instance = new GetQuestListResponse ();
      DeserializeLengthDelimited (stream, instance);
      return instance;
    }

    public static GetQuestListResponse DeserializeLength (System.IO.Stream stream, int length)
    {
      GetQuestListResponse instance = new GetQuestListResponse ();
      DeserializeLength (stream, length, instance);
      return instance;
    }

    public static GetQuestListResponse Deserialize (byte[] buffer)
    {
      GetQuestListResponse instance = new GetQuestListResponse ();
      using (System.IO.MemoryStream stream = new System.IO.MemoryStream (buffer)) {
        Deserialize (stream, instance);
      }
      return instance;
    }

    public static GetQuestListResponse Deserialize (byte[] buffer, GetQuestListResponse instance)
    {
      using (System.IO.MemoryStream stream = new System.IO.MemoryStream (buffer)) {
        Deserialize (stream, instance);
      }
      return instance;
    }

    public static GetQuestListResponse Deserialize (System.IO.Stream stream, GetQuestListResponse instance)
    {
      // An existing list is kept, so repeated deserialization into one instance adds the new
      // quests after the old ones.
      if (instance.QuestList== null)
      {
        instance.QuestList = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest>();
      }
      // Reset here so a value from an earlier deserialization into the same instance cannot
      // survive when the new data lacks field 3.
      instance.customError = GetQuestListResponse.CustomError.INVALID_SLOT;
      while (true) {
        int keyByte = stream.ReadByte ();
        if (keyByte == -1) {
          break;
        }

        switch (keyByte) {
        case 10:
          if (instance.Header == null) {
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream);
          } else {
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream, instance.Header);
          }
          continue;
        // Key 18 is field 2 with wire type 2; each occurrence carries exactly one quest.
        case 18 :
          instance.QuestList.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.DeserializeLengthDelimited(stream));
          continue;
        // Key 24 is field 3 with wire type 0 (3 << 3 | 0), a varint, so no length prefix precedes
        // the value.
        case 24 :
          // The varint is cast straight to the enum, so numbers with no named member are kept as
          // raw values instead of being rejected.
          instance.customError = (GetQuestListResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          continue;
        default:
          {
            // Unknown keys are decoded here (the first byte is passed in, the rest read on demand)
            // and their values skipped.
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
            }

            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
            continue;
          }
        }
      }

      return instance;
    }

    public static GetQuestListResponse DeserializeLengthDelimited (System.IO.Stream stream, GetQuestListResponse instance)
    {
      if (instance.QuestList== null)
      {
        instance.QuestList = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest>();
      }
      instance.customError = GetQuestListResponse.CustomError.INVALID_SLOT;
      // The prefix gives the byte count that follows it; adding the current Position turns it into
      // the absolute stop point.
      long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32 (stream);
      limit += stream.Position;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          } else {
            // A position beyond the limit means a nested quest or header consumed bytes belonging
            // to whatever follows.
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
          }
        }

        int keyByte = stream.ReadByte ();
        if (keyByte == -1) {
          // Hitting the end of stream before the limit means the data is truncated.
          throw new System.IO.EndOfStreamException ();
        }

        switch (keyByte) {
        case 10:
          if (instance.Header == null) {
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream);
          } else {
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream, instance.Header);
          }
          continue;
        case 18 :
          instance.QuestList.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.DeserializeLengthDelimited(stream));
          continue;
        case 24 :
          instance.customError = (GetQuestListResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          continue;
        default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
            }

            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
            continue;
          }
        }
      }

      return instance;
    }

    public static GetQuestListResponse DeserializeLength (System.IO.Stream stream, int length, GetQuestListResponse instance)
    {
      if (instance.QuestList== null)
      {
        instance.QuestList = new System.Collections.Generic.List<Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest>();
      }
      instance.customError = GetQuestListResponse.CustomError.INVALID_SLOT;
      // Same loop as the prefixed variant, with the length passed in by the caller instead of read
      // from the stream.
      long limit = stream.Position + (long)length;
      while (true) {
        if (stream.Position >= limit) {
          if (stream.Position == limit) {
            break;
          } else {
            throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Read past max limit");
          }
        }

        int keyByte = stream.ReadByte ();
        if (keyByte == -1) {
          throw new System.IO.EndOfStreamException ();
        }

        switch (keyByte) {
        case 10:
          if (instance.Header == null) {
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream);
          } else {
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited (stream, instance.Header);
          }
          continue;
        case 18 :
          instance.QuestList.Add(Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.DeserializeLengthDelimited(stream));
          continue;
        case 24 :
          instance.customError = (GetQuestListResponse.CustomError)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
          continue;
        default:
          {
            SilentOrbit.ProtocolBuffers.Key key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey ((byte)keyByte, stream);
            uint field = key.Field;
            if (field == 0) {
              throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException ("Invalid field id: 0, something went wrong in the stream");
            }

            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey (stream, key);
            continue;
          }
        }
      }

      return instance;
    }

    public byte[] ToBytes ()
    {
      return SerializeToBytes (this);
    }

    public static void Serialize (System.IO.Stream stream, GetQuestListResponse instance)
    {
      // The same scratch stream serves the header and every quest, each time emptied first; it
      // goes back to the shared pool at the end.
      System.IO.MemoryStream msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop ();
      if (instance.Header != null) {
        stream.WriteByte (10);
        msField.SetLength (0L);
        Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize (msField, instance.Header);
        uint headerLength = (uint)msField.Length;
        SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, headerLength);
        msField.WriteTo (stream);
      }

      // A null or empty list writes no field 2 entries, and the data then reads back as an empty
      // list.
      if (instance.QuestList != null) {
        foreach (var quest in instance.QuestList) {
          stream.WriteByte (18);
          msField.SetLength (0L);
          Pz.Protobuf.Raw.Client.Puzzlercore.Quests.Getquestlist.Quest.Serialize (msField, quest);
          uint questLength = (uint)msField.Length;
          SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, questLength);
          msField.WriteTo (stream);
        }
      }

      // Field 3 is written even at its zero value, so INVALID_SLOT produces the two bytes 24 and
      // 0.
      stream.WriteByte (24);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64 (stream, (ulong)instance.customError);
      SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push (msField);
    }

    public static byte[] SerializeToBytes (GetQuestListResponse instance)
    {
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream()) {
        Serialize (ms, instance);
        return ms.ToArray ();
      }
    }

    public static void SerializeLengthDelimited (System.IO.Stream stream, GetQuestListResponse instance)
    {
      // The whole message is built first so its length is known; the result is the varint length
      // followed by those bytes.
      byte[] data = SerializeToBytes (instance);
      SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32 (stream, (uint)data.Length);
      stream.Write (data, 0, data.Length);
    }
	}
}
