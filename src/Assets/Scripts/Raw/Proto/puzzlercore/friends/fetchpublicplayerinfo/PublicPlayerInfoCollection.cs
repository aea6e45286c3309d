/*
 * Wraps a list of PublicPlayerInfo records as one message whose only known field, number 1,
 * repeats once per player. Reading walks key bytes until the end of the stream, the end of a
 * length prefix, or a length the caller gives. It hands each field-1 entry to
 * PublicPlayerInfo.DeserializeLengthDelimited and skips anything else. Writing borrows a scratch
 * stream from ProtocolParser.Stack, serializes each player into it to learn its size, then writes
 * key, size and bytes in that order.
 */
#pragma warning disable CS1591, CS0612
using System.Collections.Generic;
using System.IO;

namespace Pz.Protobuf.Raw.Client.Puzzlercore.Friends.Fetchpublicplayerinfo
{
    public class PublicPlayerInfoCollection : SilentOrbit.ProtocolBuffers.IProtoBuf
    {
        public PublicPlayerInfoCollection()
        {
        }

        /// <summary>
        /// Null until a Deserialize overload runs, which replaces null with an empty list. Entries
        /// from the data are appended to whatever the list already holds.
        /// </summary>
        public List<PublicPlayerInfo> OtherPlayers { get; set; }

        /// <summary>
        /// Reads into this instance, so calling it twice on the same object with the same bytes
        /// lists each player twice, unless OtherPlayers is cleared first.
        /// </summary>
        public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
        {
            return Deserialize(buffer, this);
        }
        #region Deserialize

        /// <summary>
        /// Reads until end of stream, so the stream must contain only this message.
        /// </summary>
        public static PublicPlayerInfoCollection Deserialize(Stream stream)
        {
            var instance = new PublicPlayerInfoCollection();
            Deserialize(stream, instance);
            return instance;
        }

        /// <summary>
        /// Expects the varint length prefix that SerializeLengthDelimited writes.
        /// </summary>
        public static PublicPlayerInfoCollection DeserializeLengthDelimited(Stream stream)
        {
            var instance = new PublicPlayerInfoCollection();
            DeserializeLengthDelimited(stream, instance);
            return instance;
        }

        public static PublicPlayerInfoCollection DeserializeLength(Stream stream, int length)
        {
            var instance = new PublicPlayerInfoCollection();
            DeserializeLength(stream, length, instance);
            return instance;
        }

        public static PublicPlayerInfoCollection Deserialize(byte[] buffer)
        {
            var instance = new PublicPlayerInfoCollection();
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }
        public static PublicPlayerInfoCollection Deserialize(byte[] buffer, PublicPlayerInfoCollection instance)
        {
            using (var ms = new MemoryStream(buffer))
                Deserialize(ms, instance);
            return instance;
        }

        public static PublicPlayerInfoCollection Deserialize(Stream stream, PublicPlayerInfoCollection instance)
        {
            // Zero bytes of input still yield an empty, non-null list.
            if (instance.OtherPlayers == null)
                instance.OtherPlayers = new List<PublicPlayerInfo>();
            while (true)
            {
                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    break;
                switch (keyByte)
                {
                    case 10:
                        // 10 is field 1, wire type 2. Each occurrence is one player, so the list
                        // order follows the order in the data.
                        instance.OtherPlayers.Add(PublicPlayerInfo.DeserializeLengthDelimited(stream));
                        continue;
                    default:
                        {
                            // Unexpected bytes, including field 1 with any other wire type, are
                            // decoded as a full key and skipped.
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            // Field 0 never appears in valid data, so the stream is treated as
                            // corrupt.
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }

        public static PublicPlayerInfoCollection DeserializeLengthDelimited(Stream stream, PublicPlayerInfoCollection instance)
        {
            if (instance.OtherPlayers == null)
                instance.OtherPlayers = new List<PublicPlayerInfo>();
            // Requires a stream that reports Position, because the end is tracked against it.
            long length = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    // Landing exactly on the limit ends the message; going past it means a player
                    // entry ran beyond the declared size.
                    if (stream.Position == limit)
                        break;
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }


                int keyByte = stream.ReadByte();
                // End of data before the limit is reached is an error here, not a normal stop.
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.OtherPlayers.Add(PublicPlayerInfo.DeserializeLengthDelimited(stream));
                        continue;
                    default:
                        {
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }

        public static PublicPlayerInfoCollection DeserializeLength(Stream stream, int length, PublicPlayerInfoCollection instance)
        {
            if (instance.OtherPlayers == null)
                instance.OtherPlayers = new List<PublicPlayerInfo>();
            // The caller supplies the length, so no prefix is read first; the limit counts from
            // the current position.
            long limit = stream.Position + length;
            while (true)
            {
                if (stream.Position >= limit)
                {
                    if (stream.Position == limit)
                        break;
                    throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");
                }

                int keyByte = stream.ReadByte();
                if (keyByte == -1)
                    throw new System.IO.EndOfStreamException();
                switch (keyByte)
                {
                    case 10:
                        instance.OtherPlayers.Add(PublicPlayerInfo.DeserializeLengthDelimited(stream));
                        continue;
                    default:
                        {
                            var key = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
                            if (key.Field == 0)
                                throw new SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");

                            SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
                            continue;
                        }
                }
            }

            return instance;
        }
        #endregion
        #region Serialize

        public byte[] ToBytes()
        {
            return SerializeToBytes(this);
        }
        public static void Serialize(Stream stream, PublicPlayerInfoCollection instance)
        {
            // Popped from the shared pool. PublicPlayerInfo.Serialize pops a separate buffer for
            // its own nested fields, so this one is not disturbed while a player is written into
            // it.
            var msField = SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
            // A null or empty list produces an empty message of zero bytes.
            if (instance.OtherPlayers != null)
            {
                foreach (PublicPlayerInfo wireField in instance.OtherPlayers)
                {
                    stream.WriteByte(10);
                    // Cleared per player so each length prefix covers only that player's bytes.
                    msField.SetLength(0);
                    // Throws if this player's Credentials is null. One incomplete entry therefore
                    // stops the whole write, and entries already written stay in the stream.
                    PublicPlayerInfo.Serialize(msField, wireField);
                    uint msWireFieldKey = (uint)msField.Length;
                    SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, msWireFieldKey);
                    msField.WriteTo(stream);
                }
            }
            // Returns the scratch buffer so later calls can reuse it.
            SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
        }

        /// <summary>
        /// The array is copied out before the MemoryStream is disposed.
        /// </summary>
        public static byte[] SerializeToBytes(PublicPlayerInfoCollection instance)
        {
            using (var ms = new MemoryStream())
            {
                Serialize(ms, instance);
                return ms.ToArray();
            }
        }

        public static void SerializeLengthDelimited(Stream stream, PublicPlayerInfoCollection instance)
        {
            // The whole message is built in memory first so its length prefix can be written ahead
            // of it.
            var data = SerializeToBytes(instance);
            SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)data.Length);
            stream.Write(data, 0, data.Length);
        }
        #endregion
    }

}
