/*
 * Reads and writes a protobuf response made of a required response header and a repeated list of
 * per-receiver results. Each result pairs an external platform credential with a status code. The
 * outer message and the nested ReceiverResult follow the same pattern: three decode loops that
 * dispatch on key bytes, plus wrapper overloads that create an instance or wrap a byte array. Each
 * Serialize borrows a scratch MemoryStream from ProtocolParser.Stack to measure a nested message
 * before writing its length prefix. Decoding the outer message calls
 * ReceiverResult.DeserializeLengthDelimited once per list entry, and encoding calls
 * ReceiverResult.Serialize once per entry.
 */
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Messages.Sendplatformmessage {
  public class SendPlatformMessageResponse : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
    public Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader Header
    {
      get;
      set;
    }

    /// <summary>
    /// Repeated field 2. Decoding creates the list when it is null and appends to it, so the list
    /// is non-null after any deserialize call. A null or empty list encodes as nothing.
    /// </summary>
    public List<SendPlatformMessageResponse.ReceiverResult> FailedReceivers
      {get; set;}

  #region IProtoBuf implementation
  /// <summary>
  /// Decodes into this instance: an existing Header is merged into, and FailedReceivers entries are
  /// appended after any already present. Calling it twice on the same object therefore doubles the
  /// list.
  /// </summary>
  public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
  {
    return Deserialize(buffer, this);
  }
  public static SendPlatformMessageResponse Deserialize(Stream stream)
  {
    var instance = new SendPlatformMessageResponse();
    Deserialize(stream, instance);
    return instance;
  }
  public static SendPlatformMessageResponse DeserializeLengthDelimited(Stream stream)
  {
    SendPlatformMessageResponse instance = new SendPlatformMessageResponse();
    SendPlatformMessageResponse.DeserializeLengthDelimited(stream, instance);
    return instance;
  }
  public static SendPlatformMessageResponse DeserializeLength(Stream stream, int length)
  {
    SendPlatformMessageResponse instance = new SendPlatformMessageResponse();
    SendPlatformMessageResponse.DeserializeLength(stream, length, instance);
    return instance;
  }
  public static SendPlatformMessageResponse Deserialize(byte[] buffer)
  {
    var instance = new SendPlatformMessageResponse();
    using (var ms = new MemoryStream(buffer))
      SendPlatformMessageResponse.Deserialize(ms, instance);
    return instance;
  }

  public static SendPlatformMessageResponse Deserialize(byte[] buffer, SendPlatformMessageResponse instance)
  {
    using (var ms = new MemoryStream(buffer))
      SendPlatformMessageResponse.Deserialize(ms, instance);
    return instance;
  }

  /// <summary>
  /// The list is created up front so that an empty stream, or a message without field 2, still
  /// leaves FailedReceivers empty rather than null. The loop ends only when ReadByte returns -1.
  /// Key 10 is field 1 and key 18 is field 2, both length-delimited (field &lt;&lt; 3 | wire type).
  /// </summary>
  public static SendPlatformMessageResponse Deserialize(Stream stream, SendPlatformMessageResponse instance)
  {
    if(instance.FailedReceivers == null)
      instance.FailedReceivers = new List<SendPlatformMessageResponse.ReceiverResult>();
    while(true)
    {
      int keyByte = stream.ReadByte();
      if(keyByte == -1)
        break;
      switch (keyByte)
      {
        case 10:
          if(instance.Header == null)
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
          else
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
          continue;
        case 18:
          // Each occurrence of key 18 is one list element with its own length prefix, read by the
          // nested type. Elements keep their stream order in the list.
          instance.FailedReceivers.Add(SendPlatformMessageResponse.ReceiverResult.DeserializeLengthDelimited(stream));
          continue;
        default:
          {
            // Unknown keys, including multi-byte ones, are decoded with ReadKey and their values
            // skipped by wire type. Field number 0 is invalid in protobuf and stops the read.
            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if(field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
      }
    }
    
    return instance;
  }

  /// <summary>
  /// Reads a varint length and adds the current Position to get the absolute end; e.g. length 12
  /// with Position 4 after the prefix gives limit 16. Stopping exactly at the limit ends the
  /// message, overshooting throws, and end of stream before it throws EndOfStreamException. Each
  /// nested ReceiverResult read consumes its own prefix, so every element's bytes count toward this
  /// limit.
  /// </summary>
  public static SendPlatformMessageResponse DeserializeLengthDelimited(Stream stream, SendPlatformMessageResponse instance)
  {
    if(instance.FailedReceivers == null)
      instance.FailedReceivers = new List<SendPlatformMessageResponse.ReceiverResult>();
    long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
    limit += stream.Position;
    while(true)
    {
      if(stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        else
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      }
      int keyByte = stream.ReadByte();
      if(keyByte == -1)
        throw new System.IO.EndOfStreamException();
      switch (keyByte)
      {
        case 10:
          if(instance.Header == null)
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
          else
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
          continue;
        case 18:
          instance.FailedReceivers.Add(SendPlatformMessageResponse.ReceiverResult.DeserializeLengthDelimited(stream));
          continue;
        default:
          {
            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if(field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
      }
    }
    
    return instance;
  }
  /// <summary>
  /// Same as DeserializeLengthDelimited, except that the caller supplies the byte count and nothing
  /// is read for it.
  /// </summary>
  public static SendPlatformMessageResponse DeserializeLength(Stream stream, int length, SendPlatformMessageResponse instance)
  {
    if(instance.FailedReceivers == null)
      instance.FailedReceivers = new List<SendPlatformMessageResponse.ReceiverResult>();
    var limit = stream.Position + length;
    while(true)
    {
      if(stream.Position >= limit)
      {
        if(stream.Position == limit)
          break;
        else
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
      }
      int keyByte = stream.ReadByte();
      if(keyByte == -1)
        throw new System.IO.EndOfStreamException();
      switch (keyByte)
      {
        case 10:
          if(instance.Header == null)
            instance.Header = Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream);
          else
            Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.DeserializeLengthDelimited(stream, instance.Header);
          continue;
        case 18:
          instance.FailedReceivers.Add(SendPlatformMessageResponse.ReceiverResult.DeserializeLengthDelimited(stream));
          continue;
        default:
          {
            var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
            uint field = key.Field;
            if(field == 0)
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
            
            global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
            continue;
          }
      }
    }
    
    return instance;
  }
  public byte[] ToBytes()
  {
    return SerializeToBytes(this);
  }
  
  public static void Serialize(Stream stream, SendPlatformMessageResponse instance)
  {
    // One scratch stream is taken from the shared stack and reused for the header and then for
    // every list element. Each item is written into it after SetLength(0), its length is written
    // as the prefix, and its bytes are copied out.
    var msField0 = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
    // The header is required, so a null value throws before anything is written to the output.
    if(instance.Header == null)
      throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Header is required by the proto specification.");
    stream.WriteByte(10);
    msField0.SetLength(0);
    Com.Elroria.Echaplatformserver.Protobuf.Common.ResponseHeader.Serialize(msField0, instance.Header);
    uint sizeField0 = (uint)msField0.Length;
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, sizeField0);
    msField0.WriteTo(stream);

    // Each element is emitted as its own key-18 record, the standard protobuf encoding of a
    // repeated message field. A null list is treated as empty.
    if(instance.FailedReceivers != null)
    {
      foreach(var elem in instance.FailedReceivers)
      {
        stream.WriteByte(18);
        msField0.SetLength(0);
        // The element is written only through the msField0 argument. The nested Serialize takes
        // its own scratch stream from the stack for the credential inside the element.
        SendPlatformMessageResponse.ReceiverResult.Serialize(msField0, elem);
        uint sizeField1 = (uint)msField0.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, sizeField1);
        msField0.WriteTo(stream);
      }
    }

    // Hands the scratch stream back so later Serialize calls can reuse it.
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField0);
  }
  
  public static byte[] SerializeToBytes(SendPlatformMessageResponse instance)
  {
    using(var ms = new MemoryStream())
    {
      SendPlatformMessageResponse.Serialize(ms, instance);
      return ms.ToArray();
    }
  }
  
  /// <summary>
  /// The body is built in a separate array first because the varint length prefix must be known
  /// before the body is written.
  /// </summary>
  public static void SerializeLengthDelimited(Stream stream, SendPlatformMessageResponse instance)
  {
    byte[] buffer = SendPlatformMessageResponse.SerializeToBytes(instance);
    global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
    stream.Write(buffer, 0, buffer.Length);
  }
  #endregion
  

    /// <summary>
    /// One list entry of the response: the receiver a result applies to and the status reported for
    /// it. Field 1 (key 10) is the required credential, and field 2 (key 16) is the status as a
    /// varint.
    /// </summary>
    public class ReceiverResult : global::SilentOrbit.ProtocolBuffers.IProtoBuf {
      public Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential Receiver
      {
        get;
        set;
      }

      
		/// <summary>
		/// Wire values of the status field. Decoding casts the raw varint to this type without
		/// checking, so a number outside 0 to 9 is kept as an unnamed value and written back
		/// unchanged.
		/// </summary>
		public enum ReceiverStatus : int
		{
			NO_TARGET = 0,
			DUPLICATED_MSG_ID = 1,
			NOT_ELIGIBLE = 2,
			GENERAL_ERROR = 3,
			BUFFER_SLOT_1 = 4,
			BUFFER_SLOT_2 = 5,
			BUFFER_SLOT_3 = 6,
			BUFFER_SLOT_4 = 7,
			BUFFER_SLOT_5 = 8,
			BUFFER_SLOT_6 = 9
		}

        /// <summary>
        /// Defaults to NO_TARGET (0) when the field is absent, and Serialize always writes it, even
        /// when it is zero.
        /// </summary>
        public SendPlatformMessageResponse.ReceiverResult.ReceiverStatus receiverStatus { get; set; }
        
    #region IProtoBuf implementation
      /// <summary>
      /// Decodes into this instance, merging into an existing Receiver credential rather than
      /// replacing it.
      /// </summary>
      public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
      {
        return Deserialize(buffer, this);
      }
      
      public static SendPlatformMessageResponse.ReceiverResult Deserialize(Stream stream)
      {
        var instance = new SendPlatformMessageResponse.ReceiverResult();
        Deserialize(stream, instance);
        return instance;
      }
  
      public static SendPlatformMessageResponse.ReceiverResult DeserializeLengthDelimited(Stream stream)
      {
        SendPlatformMessageResponse.ReceiverResult instance = new SendPlatformMessageResponse.ReceiverResult();
        SendPlatformMessageResponse.ReceiverResult.DeserializeLengthDelimited(stream, instance);
        return instance;
      }
      
      public static SendPlatformMessageResponse.ReceiverResult DeserializeLength(Stream stream, int length)
      {
        SendPlatformMessageResponse.ReceiverResult instance = new SendPlatformMessageResponse.ReceiverResult();
        SendPlatformMessageResponse.ReceiverResult.DeserializeLength(stream, length, instance);
        return instance;
      }
      
      public static SendPlatformMessageResponse.ReceiverResult Deserialize(byte[] buffer)
      {
        var instance = new SendPlatformMessageResponse.ReceiverResult();
        using (var ms = new MemoryStream(buffer))
            SendPlatformMessageResponse.ReceiverResult.Deserialize(ms, instance);
        return instance;
      }

      public static SendPlatformMessageResponse.ReceiverResult Deserialize(byte[] buffer, SendPlatformMessageResponse.ReceiverResult instance)
      {
        using (var ms = new MemoryStream(buffer))
            SendPlatformMessageResponse.ReceiverResult.Deserialize(ms, instance);
        return instance;
      }

      /// <summary>
      /// Reads until the end of the stream. Key 10 merges into Receiver if one is already set, and
      /// key 16's varint is cast straight to ReceiverStatus; e.g. a varint 3 becomes GENERAL_ERROR.
      /// </summary>
      public static SendPlatformMessageResponse.ReceiverResult Deserialize(Stream stream, SendPlatformMessageResponse.ReceiverResult instance)
      {
        while(true)
        {
          int keyByte = stream.ReadByte();
          if(keyByte == -1)
            break;
          switch (keyByte)
          {
            case 10:
              if(instance.Receiver == null)
                instance.Receiver = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
              else
                Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Receiver);
              continue;
            case 16:
              instance.receiverStatus = (SendPlatformMessageResponse.ReceiverResult.ReceiverStatus)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            default:
            {
              // Unknown fields are skipped after ReadKey decodes the full key, and a field number
              // of 0 throws.
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              uint field = key.Field;
              if(field == 0)
                throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
          }
        }
        
        return instance;
      }
  
      /// <summary>
      /// Bounded by the varint length prefix plus the Position after it. The outer response uses
      /// this overload for each list entry, so overshooting or running out of stream throws instead
      /// of reading into the next entry.
      /// </summary>
      public static SendPlatformMessageResponse.ReceiverResult DeserializeLengthDelimited(Stream stream, SendPlatformMessageResponse.ReceiverResult instance)
      {
        long limit = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
        limit += stream.Position;
        while(true)
        {
          if(stream.Position >= limit)
          {
            if(stream.Position == limit)
              break;
            else
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          }
          int keyByte = stream.ReadByte();
          if(keyByte == -1)
            throw new System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 10:
              if(instance.Receiver == null)
                instance.Receiver = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
              else
                Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Receiver);
              continue;
            case 16:
              instance.receiverStatus = (SendPlatformMessageResponse.ReceiverResult.ReceiverStatus)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            default:
            {
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              uint field = key.Field;
              if(field == 0)
                throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
          }
        }
        
        return instance;
      }
      /// <summary>
      /// Bounded by a length given by the caller, with no prefix; e.g. length 6 from Position 20
      /// ends at 26, and reading past 26 throws.
      /// </summary>
      public static SendPlatformMessageResponse.ReceiverResult DeserializeLength(Stream stream, int length, SendPlatformMessageResponse.ReceiverResult instance)
      {
        var limit = stream.Position + length;
        while(true)
        {
          if(stream.Position >= limit)
          {
            if(stream.Position == limit)
              break;
            else
              throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
          }
          int keyByte = stream.ReadByte();
          if(keyByte == -1)
            throw new System.IO.EndOfStreamException();
          switch (keyByte)
          {
            case 10:
              if(instance.Receiver == null)
                instance.Receiver = Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream);
              else
                Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.DeserializeLengthDelimited(stream, instance.Receiver);
              continue;
            case 16:
              instance.receiverStatus = (SendPlatformMessageResponse.ReceiverResult.ReceiverStatus)global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
              continue;
            default:
            {
              var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
              uint field = key.Field;
              if(field == 0)
                throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
              
              global::SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
              continue;
            }
          }
        }
        
        return instance;
      }
      public byte[] ToBytes()
      {
        return SerializeToBytes(this);
      }
      
      public static void Serialize(Stream stream, SendPlatformMessageResponse.ReceiverResult instance)
      {
        // The credential's size must come before its bytes, so it is serialized into a scratch
        // stream from the shared stack, measured, then copied out. SetLength(0) drops leftovers
        // from earlier use.
        var msField0 = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
        // Receiver is required, so a null credential throws before anything is written.
        if(instance.Receiver == null)
          throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Receiver is required by the proto specification.");
        stream.WriteByte(10);
        msField0.SetLength(0);
        Com.Elroria.Echaplatformserver.Protobuf.Common.ExternalPlatformCredential.Serialize(msField0, instance.Receiver);
        uint sizeField0 = (uint)msField0.Length;
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, sizeField0);
        msField0.WriteTo(stream);


        // The enum's int value is converted to ulong and written as a varint; every named value
        // from 0 to 9 fits in one byte.
        stream.WriteByte(16);
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.receiverStatus);
        // Returns the scratch stream to the stack for reuse.
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField0);
      }
      
      public static byte[] SerializeToBytes(SendPlatformMessageResponse.ReceiverResult instance)
      {
        using(var ms = new MemoryStream())
        {
          SendPlatformMessageResponse.ReceiverResult.Serialize(ms, instance);
          return ms.ToArray();
        }
      }
      
      /// <summary>
      /// Writes the varint byte count and then the body, the form that DeserializeLengthDelimited
      /// expects to read back.
      /// </summary>
      public static void SerializeLengthDelimited(Stream stream, SendPlatformMessageResponse.ReceiverResult instance)
      {
        byte[] buffer = SendPlatformMessageResponse.ReceiverResult.SerializeToBytes(instance);
        global::SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
        stream.Write(buffer, 0, buffer.Length);
      }
    #endregion
    }

  }
}
