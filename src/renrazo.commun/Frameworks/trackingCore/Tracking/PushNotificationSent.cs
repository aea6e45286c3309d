/*
 * Holds one push-notification-sent tracking event and serializes it as a Thrift struct through any
 * TProtocol. It has the same fields, ids and rules as PushNotificationOpenAfter; only the struct
 * name and the default EventId differ. ZoneId (id 5) is the only optional field: its setter raises
 * __isset.zoneId, which controls whether Write and ToString include it. Read throws
 * TProtocolException after the struct ends if any of the seven other fields is missing.
 */
using System;
using Thrift.Protocol;
namespace Elroria.Core.Tracking
{
	[Serializable]
	public class PushNotificationSent : TAbstractBase, TBase
	{
		/// <summary>
		/// Backing field for ZoneId; the custom setter needs it so it can raise the presence flag.
		/// </summary>
		private int _zoneId;

		public int EventId { get; set; }

		public int GameId { get; set; }

		public int NetworkId { get; set; }

		public int InstanceId { get; set; }

		/// <summary>
		/// Presence depends only on whether the setter was called, not on the value. An assigned 0
		/// is written as field 5, while a never-assigned ZoneId is skipped.
		/// </summary>
		public int ZoneId
		{
			get
			{
				return this._zoneId;
			}
			set
			{
				this.__isset.zoneId = true;
				this._zoneId = value;
			}
		}

		public int PlayerId { get; set; }

		public int Date { get; set; }

		public int PushNotificationId { get; set; }

		/// <summary>
		/// Public flag struct that starts all false. Read never clears it, so an instance reused
		/// across several Read calls keeps a ZoneId flag set by an earlier stream.
		/// </summary>
		public PushNotificationSent.Isset __isset;

		[Serializable]
		public struct Isset
		{
			public bool zoneId;
		}

		/// <summary>
		/// EventId = 68 is the only value set here; all other ints stay 0.
		/// </summary>
		public PushNotificationSent()
		{
			this.EventId = 68;
		}

		/// <summary>
		/// Calls this() first, so EventId becomes 68 and is then replaced by the argument. ZoneId
		/// is not a parameter, so field 5 stays unset until assigned.
		/// </summary>
		public PushNotificationSent(int eventId, int gameId, int networkId, int instanceId, int playerId, int date, int pushNotificationId) : this()
		{
			this.EventId = eventId;
			this.GameId = gameId;
			this.NetworkId = networkId;
			this.InstanceId = instanceId;
			this.PlayerId = playerId;
			this.Date = date;
			this.PushNotificationId = pushNotificationId;
		}

		/// <summary>
		/// Reads until the Stop marker, accepting each known id only with the I32 type and skipping
		/// anything else, so the stream stays aligned. A required field with the wrong type leaves
		/// its flag false. The checks after ReadStructEnd throw on the first missing field in id
		/// order.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			bool hasEventId = false;
			bool hasGameId = false;
			bool hasNetworkId = false;
			bool hasInstanceId = false;
			bool hasPlayerId = false;
			bool hasDate = false;
			bool hasPushNotificationId = false;
			iprot.ReadStructBegin();
			while (true)
			{
				TField field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop)
				{
					break;
				}
				switch (field.ID)
				{
				case 1:
					if (field.Type == TType.I32)
					{
						this.EventId = iprot.ReadI32();
						hasEventId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I32)
					{
						this.GameId = iprot.ReadI32();
						hasGameId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.I32)
					{
						this.NetworkId = iprot.ReadI32();
						hasNetworkId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.I32)
					{
						this.InstanceId = iprot.ReadI32();
						hasInstanceId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.I32)
					{
						// Presence of field 5 is recorded by the setter in __isset.zoneId, not by
						// a local flag, because this field is not required.
						this.ZoneId = iprot.ReadI32();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 6:
					if (field.Type == TType.I32)
					{
						this.PlayerId = iprot.ReadI32();
						hasPlayerId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 7:
					if (field.Type == TType.I32)
					{
						this.Date = iprot.ReadI32();
						hasDate = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 8:
					if (field.Type == TType.I32)
					{
						this.PushNotificationId = iprot.ReadI32();
						hasPushNotificationId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// All seven checks throw the same TProtocolException, so the exception does not say
			// which field was missing.
			if (!hasEventId)
			{
				throw new TProtocolException(1);
			}
			if (!hasGameId)
			{
				throw new TProtocolException(1);
			}
			if (!hasNetworkId)
			{
				throw new TProtocolException(1);
			}
			if (!hasInstanceId)
			{
				throw new TProtocolException(1);
			}
			if (!hasPlayerId)
			{
				throw new TProtocolException(1);
			}
			if (!hasDate)
			{
				throw new TProtocolException(1);
			}
			if (!hasPushNotificationId)
			{
				throw new TProtocolException(1);
			}
		}

		/// <summary>
		/// Writes ids 1 to 4, then field 5 only when flagged, then ids 6 to 8 and the Stop marker.
		/// The reused TField is a value type, so each WriteFieldBegin receives its own copy.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("PushNotificationSent");
			oprot.WriteStructBegin(struc);
			TField field = default(TField);
			field.Name = "eventId";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.EventId);
			oprot.WriteFieldEnd();
			field.Name = "gameId";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.GameId);
			oprot.WriteFieldEnd();
			field.Name = "networkId";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.NetworkId);
			oprot.WriteFieldEnd();
			field.Name = "instanceId";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.InstanceId);
			oprot.WriteFieldEnd();
			if (this.__isset.zoneId)
			{
				field.Name = "zoneId";
				field.Type = TType.I32;
				field.ID = 5;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(this.ZoneId);
				oprot.WriteFieldEnd();
			}
			field.Name = "playerId";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.PlayerId);
			oprot.WriteFieldEnd();
			field.Name = "date";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.Date);
			oprot.WriteFieldEnd();
			field.Name = "pushNotificationId";
			field.Type = TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.PushNotificationId);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Uses the same field order as Write and shows ZoneId under the same flag.
		/// </summary>
		public override string ToString()
		{
			global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder("PushNotificationSent(");
			stringBuilder.Append(", EventId: ");
			stringBuilder.Append(this.EventId);
			stringBuilder.Append(", GameId: ");
			stringBuilder.Append(this.GameId);
			stringBuilder.Append(", NetworkId: ");
			stringBuilder.Append(this.NetworkId);
			stringBuilder.Append(", InstanceId: ");
			stringBuilder.Append(this.InstanceId);
			if (this.__isset.zoneId)
			{
				stringBuilder.Append(", ZoneId: ");
				stringBuilder.Append(this.ZoneId);
			}
			stringBuilder.Append(", PlayerId: ");
			stringBuilder.Append(this.PlayerId);
			stringBuilder.Append(", Date: ");
			stringBuilder.Append(this.Date);
			stringBuilder.Append(", PushNotificationId: ");
			stringBuilder.Append(this.PushNotificationId);
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
