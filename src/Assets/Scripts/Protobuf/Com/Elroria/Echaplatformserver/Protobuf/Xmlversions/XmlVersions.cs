using System.Collections.Generic;
using System.IO;
using System.Text;
using SilentOrbit.ProtocolBuffers;

namespace Com.Elroria.Echaplatformserver.Protobuf.Xmlversions
{
	public class XmlVersions : IProtoBuf
	{
		public int LevelMapVersion { get; set;}
		public int MonetizationVersion { get; set;}
		public IProtoBuf ToObject(byte[] buffer) { return Deserialize(buffer, this); }
		
		public static XmlVersions Deserialize(Stream stream)
		{
			XmlVersions instance = new XmlVersions();
			Deserialize(stream, instance);
			return instance;
		}
		
		public static XmlVersions DeserializeLengthDelimited(Stream stream)
		{
			XmlVersions instance = new XmlVersions();
			DeserializeLengthDelimited(stream, instance);
			return instance;
		}
		
		public static XmlVersions DeserializeLength(Stream stream, int length)
		{
			XmlVersions instance = new XmlVersions();
			DeserializeLength(stream, length, instance);
			return instance;
		}
		
		public static XmlVersions Deserialize(byte[] buffer)
		{
			XmlVersions instance = new XmlVersions();
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static XmlVersions Deserialize(byte[] buffer, XmlVersions instance)
		{
			using (var ms = new MemoryStream(buffer))
				Deserialize(ms, instance);
			return instance;
		}
		
		public static XmlVersions Deserialize(Stream stream, XmlVersions instance)
		{
			while (true)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					break;
				
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 8: 
						instance.LevelMapVersion = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16: 
						instance.MonetizationVersion = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
			}
			
			
			return instance;
		}
		
		public static XmlVersions DeserializeLengthDelimited(Stream stream, XmlVersions instance)
		{
			long limit = ProtocolParser.ReadUInt32(stream);
			limit += stream.Position;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 8: 
						instance.LevelMapVersion = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16: 
						instance.MonetizationVersion = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		
		public static XmlVersions DeserializeLength(Stream stream, int length, XmlVersions instance)
		{
			long limit = stream.Position + length;
			while(stream.Position < limit)
			{
				int keyByte = stream.ReadByte();
				if (keyByte == -1)
					throw new System.IO.EndOfStreamException();
				
				switch (keyByte)
				{
					default:
						Key key = ProtocolParser.ReadKey((byte)keyByte, stream);
						uint fieldId = key.Field;
						if (fieldId == 0)
							throw new ProtocolBufferException("Invalid field id: 0, something went wrong in the stream");
						ProtocolParser.SkipKey(stream, key);
						continue;
					case 8: 
						instance.LevelMapVersion = (int)ProtocolParser.ReadUInt64(stream);
						continue;
					case 16: 
						instance.MonetizationVersion = (int)ProtocolParser.ReadUInt64(stream);
						continue;
				}
				
			}
			
			if(stream.Position != limit)
				throw new ProtocolBufferException("Read past max limit");
			
			return instance;
		}
		
		public byte[] ToBytes()
		{
			return SerializeToBytes (this);
		}

		public static void Serialize(Stream stream, XmlVersions instance)
		{
			stream.WriteByte(8);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.LevelMapVersion);
			
			
			stream.WriteByte(16);
			ProtocolParser.WriteUInt64(stream, (ulong)instance.MonetizationVersion);
			
		}
		
		public static byte[] SerializeToBytes(XmlVersions instance)
		{
			using (var ms = new MemoryStream())
			{
				Serialize(ms, instance);
				return ms.ToArray();
			}
		}
		
		public static void SerializeLengthDelimited(Stream stream, XmlVersions instance)
		{
			byte[] buffer = SerializeToBytes(instance);
			ProtocolParser.WriteUInt32(stream, (uint)buffer.Length);
			stream.Write(buffer, 0, buffer.Length);
		}
	}
	
}
