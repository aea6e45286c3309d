/*
 * Defines a Thrift-serializable record for a banner cross-promotion tracking event, identified by
 * event id 952. Read pulls fields off a TProtocol by field ID until a Stop marker. It skips
 * unknown or wrongly typed fields, then throws INVALID_DATA unless every field except zoneId
 * arrived. Write emits the fields in ID order from 1 to 12, and includes zoneId (ID 6) only when
 * its isset flag is true. ToString follows the same rule for ZoneId, and assigning ZoneId through
 * its setter is what turns that flag on.
 */
namespace Elroria.Tracking {
  using System;
  using System.Text;
  using Thrift;
  using Thrift.Collections;
	using Thrift.Protocol;
	using Thrift.Transport;

	[Serializable]
	public class BannerCrossPromotion : TAbstractBase, TBase {
		/// <summary>
		/// The default event id is 952. The full constructor chains here first and then replaces it
		/// with the eventId it is given.
		/// </summary>
		public BannerCrossPromotion() {
			this.EventId = 952;
		}

		/// <summary>
		/// ZoneId is not a parameter here, so an object built this way leaves __isset.zoneId false,
		/// and Write omits field 6 until ZoneId is assigned.
		/// </summary>
		public BannerCrossPromotion(int eventId, int playerId, int instanceId, int networkId, int gameId, int timestamp, string facebook_id, string creative, string location, Elroria.Core.Tracking.StoreType store_id, Elroria.Core.Tracking.BannerActionType actiontype_id) : this() {
			this.EventId = eventId;
			this.PlayerId = playerId;
			this.InstanceId = instanceId;
			this.NetworkId = networkId;
			this.GameId = gameId;
			this.Timestamp = timestamp;
			this.Facebook_id = facebook_id;
			this.Creative = creative;
			this.Location = location;
			this.Store_id = store_id;
			this.Actiontype_id = actiontype_id;
		}

    [Serializable]
    public struct Isset {
      public bool zoneId;
    }

		public int EventId { get; set; }

		public int PlayerId { get; set; }

		public int InstanceId { get; set; }

		public int NetworkId { get; set; }

		public int GameId { get; set; }

		private int _zoneId;
		/// <summary>
		/// Any assignment sets the flag, including 0, so a zone id of 0 is still written. Nothing
		/// in this class clears the flag again.
		/// </summary>
		public int ZoneId {
			get {
				return _zoneId;
			}
			set {
				__isset.zoneId = true;
				this._zoneId = value;
			}
		}

		public int Timestamp { get; set; }

		public string Facebook_id { get; set; }

		public string Creative { get; set; }

		public string Location { get; set; }

		public Elroria.Core.Tracking.StoreType Store_id { get; set; }

		public Elroria.Core.Tracking.BannerActionType Actiontype_id { get; set; }

    /// <summary>
    /// The field is public, so callers can set or clear the zoneId presence flag directly. Write
    /// and ToString read it.
    /// </summary>
    public Isset __isset;

		public void Read (TProtocol iprot)
		{
			// These locals record which required fields appeared during this one Read call. zoneId
			// has no local because it is optional.
			bool isset_eventId = false;
			bool isset_playerId = false;
			bool isset_instanceId = false;
			bool isset_networkId = false;
			bool isset_gameId = false;
			bool isset_timestamp = false;
			bool isset_facebook_id = false;
			bool isset_creative = false;
			bool isset_location = false;
			bool isset_store_id = false;
			bool isset_actiontype_id = false;
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// The Stop field type ends the field list. Fields may arrive in any order before
				// it.
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// If a known ID arrives with an unexpected type, it is skipped and not
						// counted as present. A required field sent that way therefore triggers
						// INVALID_DATA after the loop.
						if (field.Type == TType.I32) {
							EventId = iprot.ReadI32();
							isset_eventId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							PlayerId = iprot.ReadI32();
							isset_playerId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32) {
							InstanceId = iprot.ReadI32();
							isset_instanceId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32) {
							NetworkId = iprot.ReadI32();
							isset_networkId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							GameId = iprot.ReadI32();
							isset_gameId = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32) {
							// Assigning through the property also sets __isset.zoneId, so a
							// read-then-write round trip keeps field 6.
							ZoneId = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == TType.I32) {
							Timestamp = iprot.ReadI32();
							isset_timestamp = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == TType.String) {
							Facebook_id = iprot.ReadString();
							isset_facebook_id = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == TType.String) {
							Creative = iprot.ReadString();
							isset_creative = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == TType.String) {
							Location = iprot.ReadString();
							isset_location = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == TType.I32) {
							// The raw int is cast to the enum without a range check, so values
							// with no named member are kept as they are.
							Store_id = (Elroria.Core.Tracking.StoreType)iprot.ReadI32();
							isset_store_id = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 12:
						if (field.Type == TType.I32) {
							Actiontype_id = (Elroria.Core.Tracking.BannerActionType)iprot.ReadI32();
							isset_actiontype_id = true;
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// Unknown field IDs are skipped rather than rejected, so a payload carrying
					// extra fields still parses.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// The checks run after ReadStructEnd, in ID order. Properties read before a failure
			// stay assigned on this object even though an exception is thrown.
			if (!isset_eventId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_playerId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_instanceId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_networkId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_gameId)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_timestamp)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_facebook_id)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_creative)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_location)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_store_id)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
			if (!isset_actiontype_id)
				throw new TProtocolException(TProtocolException.INVALID_DATA);
		}

		public void Write(TProtocol oprot) {
			TStruct struc = new TStruct("BannerCrossPromotion");
			oprot.WriteStructBegin(struc);
			// One TField instance is reused. Each block sets Name, Type and ID before
			// WriteFieldBegin, so none of them may be left out.
			TField field = new TField();
			field.Name = "eventId";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EventId);
			oprot.WriteFieldEnd();
			field.Name = "playerId";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(PlayerId);
			oprot.WriteFieldEnd();
			field.Name = "instanceId";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(InstanceId);
			oprot.WriteFieldEnd();
			field.Name = "networkId";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NetworkId);
			oprot.WriteFieldEnd();
			field.Name = "gameId";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(GameId);
			oprot.WriteFieldEnd();
			// Field 6 is written only when the presence flag is true, which matches Read treating
			// it as optional.
			if (__isset.zoneId) {
				field.Name = "zoneId";
				field.Type = TType.I32;
				field.ID = 6;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(ZoneId);
				oprot.WriteFieldEnd();
			}
			field.Name = "timestamp";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Timestamp);
			oprot.WriteFieldEnd();
			field.Name = "facebook_id";
			field.Type = TType.String;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Facebook_id);
			oprot.WriteFieldEnd();
			field.Name = "creative";
			field.Type = TType.String;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Creative);
			oprot.WriteFieldEnd();
			field.Name = "location";
			field.Type = TType.String;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Location);
			oprot.WriteFieldEnd();
			field.Name = "store_id";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			// The enums are written as their int values, mirroring the casts in Read.
			oprot.WriteI32((int)Store_id);
			oprot.WriteFieldEnd();
			field.Name = "actiontype_id";
			field.Type = TType.I32;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32((int)Actiontype_id);
			oprot.WriteFieldEnd();
			// The Stop marker is what ends the loop in Read on the receiving side.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString() {
			StringBuilder __sb = new StringBuilder("BannerCrossPromotion(");
      		__sb.Append(", EventId: ");
			__sb.Append(EventId);
      		__sb.Append(", PlayerId: ");
			__sb.Append(PlayerId);
      		__sb.Append(", InstanceId: ");
			__sb.Append(InstanceId);
      		__sb.Append(", NetworkId: ");
			__sb.Append(NetworkId);
      		__sb.Append(", GameId: ");
			__sb.Append(GameId);
      // ZoneId appears in the text only when flagged, in the same position it holds in Write.
      if (__isset.zoneId) {
        __sb.Append(", ZoneId: ");
				__sb.Append(ZoneId);
      }
      		__sb.Append(", Timestamp: ");
			__sb.Append(Timestamp);
      		__sb.Append(", Facebook_id: ");
			__sb.Append(Facebook_id);
      		__sb.Append(", Creative: ");
			__sb.Append(Creative);
      		__sb.Append(", Location: ");
			__sb.Append(Location);
      		__sb.Append(", Store_id: ");
			__sb.Append(Store_id);
      		__sb.Append(", Actiontype_id: ");
			__sb.Append(Actiontype_id);
      		__sb.Append(")");
      		return __sb.ToString();
    	}
	}
}
