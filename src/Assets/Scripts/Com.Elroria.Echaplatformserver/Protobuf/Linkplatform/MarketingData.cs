/*
 * Holds marketing attribution values and converts them to and from the protocol buffer wire format
 * with the SilentOrbit ProtocolBuffers parser. The reading overloads reduce to three loops that
 * differ only in how they stop: at end of stream, at a varint length prefix, or at a length the
 * caller gives. Each loop maps single-byte keys to properties and skips unknown fields. Serialize
 * writes all nine fields in field-number order, and SerializeToBytes and SerializeLengthDelimited
 * build on it. Serializing requires the two string fields, CampaignVars and Language, to be
 * non-null.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace Com.Elroria.Echaplatformserver.Protobuf.Linkplatform
{
	#region MarketingData
	public class MarketingData : SilentOrbit.ProtocolBuffers.IProtoBuf
	{
		
		public MarketingData()
		{
		}
		
		private int _DistributorId;
		public int DistributorId
		{
			get { return _DistributorId; }
			set { _DistributorId = value; }
		}
		
		/// <summary>
		/// Carried as a varint; the casts to ulong on write and back to long on read round-trip
		/// every value, negatives included.
		/// </summary>
		private long _AccountId;
		public long AccountId
		{
			get { return _AccountId; }
			set { _AccountId = value; }
		}
		
		/// <summary>
		/// Required on write, since Serialize throws when it is null. Reading leaves it unchanged
		/// if field 3 is absent.
		/// </summary>
		private string _CampaignVars;
		public string CampaignVars
		{
			get { return _CampaignVars; }
			set { _CampaignVars = value; }
		}
		
		private long _CampaignPId;
		public long CampaignPId
		{
			get { return _CampaignPId; }
			set { _CampaignPId = value; }
		}
		
		private long _CampaignCr;
		public long CampaignCr
		{
			get { return _CampaignCr; }
			set { _CampaignCr = value; }
		}
		
		private int _CampaignLP;
		public int CampaignLP
		{
			get { return _CampaignLP; }
			set { _CampaignLP = value; }
		}
		
		private int _AdID;
		public int AdID
		{
			get { return _AdID; }
			set { _AdID = value; }
		}
		
		/// <summary>
		/// A negative value is written as a ten-byte varint through the ulong cast and read back
		/// unchanged through the int cast.
		/// </summary>
		private int _TimeZone;
		public int TimeZone
		{
			get { return _TimeZone; }
			set { _TimeZone = value; }
		}
		
		private string _Language;
		public string Language
		{
			get { return _Language; }
			set { _Language = value; }
		}
		
		/// <summary>
		/// Parses the buffer into this same instance and returns it through the IProtoBuf
		/// interface.
		/// </summary>
		public SilentOrbit.ProtocolBuffers.IProtoBuf ToObject(byte[] buffer)
		{
			return Deserialize(buffer, this);
		}
		
		public static MarketingData Deserialize(Stream stream)
		{
			var instance = new MarketingData();
			Deserialize(stream, instance);
			return instance;
		}

		public static MarketingData DeserializeLengthDelimited(Stream stream)
		{
			MarketingData instance = new MarketingData();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static MarketingData DeserializeLength(Stream stream, int length)
		{
			MarketingData instance = new MarketingData();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		/// <summary>
		/// Uses the read-to-end loop on the whole array, so the array must hold one message with no
		/// length prefix.
		/// </summary>
		public static MarketingData Deserialize(byte[] buffer)
		{
			var instance = new MarketingData();
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static MarketingData Deserialize(byte[] buffer, MarketingData instance)
		{
			using(var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		/// <summary>
		/// Reads until ReadByte returns -1. No property is reset first, so fields missing from the
		/// message keep the instance's earlier values.
		/// </summary>
		public static MarketingData Deserialize(Stream stream, MarketingData instance)
		{
			while(true)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					break;
				// Keys follow (field << 3) | wire type: 8, 16, 32, 40, 48, 56 and 64 are varint
				// fields 1, 2 and 4 through 8, while 26 and 74 are length-delimited fields 3 and
				// 9.
				switch(keyByte)
				{
					case 8:
						instance.DistributorId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 16:
						instance.AccountId = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
						// The string is length-prefixed on the wire, so ReadString consumes its
						// prefix and all of its bytes in one call.
						instance.CampaignVars = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;
					case 32:
						instance.CampaignPId = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 40:
						instance.CampaignCr = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 48:
						instance.CampaignLP = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 56:
						instance.AdID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 64:
						instance.TimeZone = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 74:
						instance.Language = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;

					default:
						// Keys not matched above, such as multi-byte keys or other wire types, are
						// decoded in full here; field 0 is never valid and stops the read.
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						// Unknown fields are skipped according to their wire type rather than
						// rejected.
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
			
			
			return instance;
		}
		
		/// <summary>
		/// Bounded variant that reads a varint length, then reads fields until Position reaches the
		/// position after the prefix plus that length. For example, a prefix of 30 ending at
		/// Position 5 gives a limit of 35. The stream must report Position.
		/// </summary>
		public static MarketingData DeserializeLengthDelimited(Stream stream, MarketingData instance)
		{
			long limit = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				// Running out of bytes before the limit means the prefix overstated the length, so
				// this is treated as an error.
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					case 8:
						instance.DistributorId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 16:
						instance.AccountId = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
						instance.CampaignVars = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;
					case 32:
						instance.CampaignPId = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 40:
						instance.CampaignCr = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 48:
						instance.CampaignLP = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 56:
						instance.AdID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 64:
						instance.TimeZone = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 74:
						instance.Language = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;

					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
			// A value that crosses the limit leaves Position past it, and the message is rejected.
			if(stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		/// <summary>
		/// Same bounded loop, with the byte count supplied by the caller; for example, length 40 at
		/// Position 10 stops at 50.
		/// </summary>
		public static MarketingData DeserializeLength(Stream stream, int length, MarketingData instance)
		{
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if(keyByte == -1)
					throw new EndOfStreamException();
				switch(keyByte)
				{
					case 8:
						instance.DistributorId = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 16:
						instance.AccountId = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 26:
						instance.CampaignVars = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;
					case 32:
						instance.CampaignPId = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 40:
						instance.CampaignCr = (long)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 48:
						instance.CampaignLP = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 56:
						instance.AdID = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 64:
						instance.TimeZone = (int)SilentOrbit.ProtocolBuffers.ProtocolParser.ReadUInt64(stream);
					continue;
					case 74:
						instance.Language = SilentOrbit.ProtocolBuffers.ProtocolParser.ReadString(stream);
					continue;

					default:
						var key = global::SilentOrbit.ProtocolBuffers.ProtocolParser.ReadKey((byte)keyByte, stream);
						if(key.Field == 0)
							throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						SilentOrbit.ProtocolBuffers.ProtocolParser.SkipKey(stream, key);
					continue;
				}
			}
			if(stream.Position != limit)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException("Read past max limit");

			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes(this);
		}
		
		/// <summary>
		/// Writes every field on every call, varints even when zero, in field-number order, with
		/// each key byte written just before its value.
		/// </summary>
		public static void Serialize(Stream stream, MarketingData instance)
		{
			var msField = global::SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Pop();
			stream.WriteByte(0x08);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.DistributorId);
			
			stream.WriteByte(0x10);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.AccountId);
			// This check runs after fields 1 and 2 are already on the stream, so a throw here
			// leaves a partial message in the target; SerializeToBytes returns nothing in that
			// case.
			if(instance.CampaignVars == null)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException(@"CampaignVars is required by the proto specification.");
			stream.WriteByte(0x1a);
			
			// Strings are UTF-8 encoded and written with a varint length prefix, so a
			// two-character ASCII string becomes 0x02 followed by its two bytes.
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.CampaignVars));
			
			stream.WriteByte(0x20);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CampaignPId);
			
			stream.WriteByte(0x28);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CampaignCr);
			
			stream.WriteByte(0x30);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.CampaignLP);
			
			stream.WriteByte(0x38);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.AdID);
			
			stream.WriteByte(0x40);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt64(stream, (ulong)instance.TimeZone);
			if(instance.Language == null)
				throw new global::SilentOrbit.ProtocolBuffers.ProtocolBufferException(@"Language is required by the proto specification.");
			stream.WriteByte(0x4a);
			
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteBytes(stream, System.Text.Encoding.UTF8.GetBytes(instance.Language));
			// Returns the pooled scratch stream taken at the start of the method.
			SilentOrbit.ProtocolBuffers.ProtocolParser.Stack.Push(msField);
		}
		
		
		/// <summary>
		/// Serializes into a fresh MemoryStream and copies its contents out; the stream is disposed
		/// on return.
		/// </summary>
		public static byte[] SerializeToBytes(MarketingData instance)
		{
			using(var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		/// <summary>
		/// Prefixes the message with its varint byte count, the form DeserializeLengthDelimited
		/// reads back. The message is built in memory first to learn that count.
		/// </summary>
		public static void SerializeLengthDelimited(Stream stream, MarketingData instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			SilentOrbit.ProtocolBuffers.ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	#endregion
	
}
