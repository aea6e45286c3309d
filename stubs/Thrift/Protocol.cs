// Stand-in for Thrift (old synchronous Apache Thrift C# runtime): TBase, TProtocol, TStruct, TField, TType, TProtocolUtil, TProtocolException.
using System;

// Named by using directives in the generated tracking events; no type of theirs is used.
namespace Thrift.Collections { }
namespace Thrift.Transport { }

namespace Thrift.Protocol
{
	public interface TAbstractBase
	{
		void Write(TProtocol oprot);
	}

	public interface TBase : TAbstractBase
	{
		void Read(TProtocol iprot);
	}

	public enum TType : byte
	{
		Stop = 0,
		Double = 4,
		I32 = 8,
		String = 11
	}

	public struct TStruct
	{
		public TStruct(string name)
		{
		}
	}

	public struct TField
	{
		public string Name { get; set; }
		public TType Type { get; set; }
		public short ID { get; set; }
	}

	public class TProtocolException : Exception
	{
		public const int INVALID_DATA = 1;

		public TProtocolException(int type) : base(type == INVALID_DATA ? "Thrift: invalid data" : "Thrift protocol error " + type)
		{
		}
	}

	public abstract class TProtocol
	{
		public abstract void WriteStructBegin(TStruct struc);
		public abstract void WriteStructEnd();
		public abstract void WriteFieldBegin(TField field);
		public abstract void WriteFieldEnd();
		public abstract void WriteFieldStop();
		public abstract void WriteI32(int i32);
		public abstract void WriteDouble(double d);
		public abstract void WriteString(string s);

		public abstract void ReadStructBegin();
		public abstract void ReadStructEnd();
		public abstract TField ReadFieldBegin();
		public abstract void ReadFieldEnd();
		public abstract int ReadI32();
		public abstract double ReadDouble();
		public abstract string ReadString();
	}

	public static class TProtocolUtil
	{
		// Skips one value of an unknown field. Only the value types the events use can be read through TProtocol.
		public static void Skip(TProtocol prot, TType type)
		{
			switch (type)
			{
				case TType.I32:
					prot.ReadI32();
					break;
				case TType.Double:
					prot.ReadDouble();
					break;
				case TType.String:
					prot.ReadString();
					break;
				default:
					throw new TProtocolException(TProtocolException.INVALID_DATA);
			}
		}
	}
}
