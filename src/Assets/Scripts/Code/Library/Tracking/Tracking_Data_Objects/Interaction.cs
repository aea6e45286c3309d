/*
 * Holds one interaction tracking record and converts it to and from the Apache Thrift wire format.
 * The constructors fill the fourteen fields that Read insists on. The other ten properties mark
 * themselves present in the public __isset struct whenever they are assigned. Write consults those
 * flags so that only assigned optional fields reach the stream, Read raises the same flags as it
 * meets each field, and ToString follows the same rules. Thrift matches fields by numeric ID, so
 * the IDs and wire types in Read and Write must stay paired with the same properties.
 */
namespace Elroria.Core.Tracking
{
	/// <summary>
	/// Isset is marked serializable as well, so .NET serialization carries the presence flags along
	/// with the values.
	/// </summary>
	[System.Serializable]
	public class Interaction : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
	{
		/// <summary>
		/// EventId starts at 100 when nothing else is given. Every other int starts at 0, every
		/// string at null, and no presence flag is set.
		/// </summary>
		public Interaction() {
			this.EventId = 100;
		}

		/// <summary>
		/// Covers exactly the fourteen fields Read requires, so an instance built here can be
		/// written and read back without a TProtocolException. Chaining to this() runs the default
		/// constructor first, so the eventId argument replaces the 100 it stores. The optional
		/// properties stay unassigned, and Write leaves them out until they are set.
		/// </summary>
		public Interaction(int eventId, int zoneId, int gameId, int networkId, int instanceId, int playerId, int sender_zone_id, int sender_game_id, int sender_network_id, int sender_instance_id, int sender_player_id, string receiver_facebook_id, int sender_level, int state_id) : this() {
			this.EventId = eventId;
			this.ZoneId = zoneId;
			this.GameId = gameId;
			this.NetworkId = networkId;
			this.InstanceId = instanceId;
			this.PlayerId = playerId;
			this.Sender_zone_id = sender_zone_id;
			this.Sender_game_id = sender_game_id;
			this.Sender_network_id = sender_network_id;
			this.Sender_instance_id = sender_instance_id;
			this.Sender_player_id = sender_player_id;
			this.Receiver_facebook_id = receiver_facebook_id;
			this.Sender_level = sender_level;
			this.State_id = state_id;
		}

		/// <summary>
		/// Required fields are plain auto-properties with no presence flag, because Write always
		/// sends them.
		/// </summary>
		public int EventId { get; set; }

		public int ZoneId { get; set; }

		public int GameId { get; set; }

		public int NetworkId { get; set; }

		public int InstanceId { get; set; }

		public int PlayerId { get; set; }

		public int Sender_zone_id { get; set; }

		public int Sender_game_id { get; set; }

		public int Sender_network_id { get; set; }

		public int Sender_instance_id { get; set; }

		public int Sender_player_id { get; set; }

		/// <summary>
		/// Optional field 12. The setter flags the field as present on every assignment, including
		/// an assignment of 0. After that, only clearing __isset.receiver_zone_id stops Write from
		/// sending it. Every property below with a backing field follows the same pattern.
		/// </summary>
		private int _receiver_zone_id;
		public int Receiver_zone_id
		{
			get
			{
				return _receiver_zone_id;
			}
			set
			{
				__isset.receiver_zone_id = true;
				this._receiver_zone_id = value;
			}
		}

		private int _receiver_game_id;
		public int Receiver_game_id
		{
			get
			{
				return _receiver_game_id;
			}
			set
			{
				__isset.receiver_game_id = true;
				this._receiver_game_id = value;
			}
		}

		private int _receiver_network_id;
		public int Receiver_network_id
		{
			get
			{
				return _receiver_network_id;
			}
			set
			{
				__isset.receiver_network_id = true;
				this._receiver_network_id = value;
			}
		}

		private int _receiver_instance_id;
		public int Receiver_instance_id
		{
			get
			{
				return _receiver_instance_id;
			}
			set
			{
				__isset.receiver_instance_id = true;
				this._receiver_instance_id = value;
			}
		}

		private int _receiver_player_id;
		public int Receiver_player_id
		{
			get
			{
				return _receiver_player_id;
			}
			set
			{
				__isset.receiver_player_id = true;
				this._receiver_player_id = value;
			}
		}

		private int _date;
		public int Date
		{
			get
			{
				return _date;
			}
			set
			{
				__isset.date = true;
				this._date = value;
			}
		}

		/// <summary>
		/// Optional string field 18. For strings, Write and ToString also require a non-null value,
		/// so assigning null raises the flag but still leaves the field out.
		/// </summary>
		private string _open_graph_object_id;
		public string Open_graph_object_id
		{
			get
			{
				return _open_graph_object_id;
			}
			set
			{
				__isset.open_graph_object_id = true;
				this._open_graph_object_id = value;
			}
		}

		private string _open_graph_action_type;
		public string Open_graph_action_type
		{
			get
			{
				return _open_graph_action_type;
			}
			set
			{
				__isset.open_graph_action_type = true;
				this._open_graph_action_type = value;
			}
		}

		private string _sender_facebook_id;
		public string Sender_facebook_id
		{
			get
			{
				return _sender_facebook_id;
			}
			set
			{
				__isset.sender_facebook_id = true;
				this._sender_facebook_id = value;
			}
		}

		/// <summary>
		/// Required field 21. Write sends it unconditionally, and Read throws if it never arrives
		/// with the String type.
		/// </summary>
		public string Receiver_facebook_id { get; set; }

		public int Sender_level { get; set; }

		private int _receiver_level;
		public int Receiver_level
		{
			get
			{
				return _receiver_level;
			}
			set
			{
				__isset.receiver_level = true;
				this._receiver_level = value;
			}
		}

		/// <summary>
		/// Required field 24, the last field Write sends before the Stop marker.
		/// </summary>
		public int State_id { get; set; }


		/// <summary>
		/// Holds one flag per optional field. It is a public field of struct type, so callers can
		/// clear a flag in place, for example interaction.__isset.date = false, to stop Write from
		/// sending Date without changing its value.
		/// </summary>
		public Isset __isset;
		[System.Serializable]
		public struct Isset {
			public bool receiver_zone_id;
			public bool receiver_game_id;
			public bool receiver_network_id;
			public bool receiver_instance_id;
			public bool receiver_player_id;
			public bool date;
			public bool open_graph_object_id;
			public bool open_graph_action_type;
			public bool sender_facebook_id;
			public bool receiver_level;
		}

		/// <summary>
		/// Fills this instance from the protocol stream. Fields may arrive in any order: each is
		/// matched by ID and type and read into its property, and anything unmatched is skipped.
		/// Optional setters raise their flags as a side effect. Read never clears flags or resets
		/// values, so reading into a reused instance keeps earlier optional values marked present
		/// when the new message omits them.
		/// </summary>
		public void Read (Thrift.Protocol.TProtocol iprot)
		{
			iprot.ReadStructBegin();
			// These locals track the fourteen required fields and are checked only after the whole
			// struct has been consumed.
			bool isset_eventId = false;
			bool isset_zoneId = false;
			bool isset_gameId = false;
			bool isset_networkId = false;
			bool isset_instanceId = false;
			bool isset_playerId = false;
			bool isset_sender_zone_id = false;
			bool isset_sender_game_id = false;
			bool isset_sender_network_id = false;
			bool isset_sender_instance_id = false;
			bool isset_sender_player_id = false;
			bool isset_receiver_facebook_id = false;
			bool isset_sender_level = false;
			bool isset_state_id = false;
			// Loops until the Stop marker that ends the struct. If an ID appears twice, the later
			// value overwrites the earlier one, so the last occurrence wins.
			while (true)
			{
				Thrift.Protocol.TField field = iprot.ReadFieldBegin();
				if (field.Type == Thrift.Protocol.TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// An ID arriving with an unexpected wire type is skipped rather than read,
						// which leaves its flag false. For a required field, that leads to the
						// exception after the loop. For example, if field 24 arrives as a String,
						// it is skipped, isset_state_id stays false, and Read throws INVALID_DATA.
						if (field.Type == Thrift.Protocol.TType.I32) {
							EventId = iprot.ReadI32();
							isset_eventId = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == Thrift.Protocol.TType.I32) {
							ZoneId = iprot.ReadI32();
							isset_zoneId = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == Thrift.Protocol.TType.I32) {
							GameId = iprot.ReadI32();
							isset_gameId = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == Thrift.Protocol.TType.I32) {
							NetworkId = iprot.ReadI32();
							isset_networkId = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == Thrift.Protocol.TType.I32) {
							InstanceId = iprot.ReadI32();
							isset_instanceId = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == Thrift.Protocol.TType.I32) {
							PlayerId = iprot.ReadI32();
							isset_playerId = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 7:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Sender_zone_id = iprot.ReadI32();
							isset_sender_zone_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 8:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Sender_game_id = iprot.ReadI32();
							isset_sender_game_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 9:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Sender_network_id = iprot.ReadI32();
							isset_sender_network_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 10:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Sender_instance_id = iprot.ReadI32();
							isset_sender_instance_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 11:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Sender_player_id = iprot.ReadI32();
							isset_sender_player_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// From here on, optional fields have no local flag. Assigning the property
					// sets __isset.receiver_zone_id through its setter.
					case 12:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Receiver_zone_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 13:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Receiver_game_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 14:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Receiver_network_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 15:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Receiver_instance_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 16:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Receiver_player_id = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 17:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Date = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 18:
						if (field.Type == Thrift.Protocol.TType.String) {
							Open_graph_object_id = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 19:
						if (field.Type == Thrift.Protocol.TType.String) {
							Open_graph_action_type = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 20:
						if (field.Type == Thrift.Protocol.TType.String) {
							Sender_facebook_id = iprot.ReadString();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 21:
						if (field.Type == Thrift.Protocol.TType.String) {
							Receiver_facebook_id = iprot.ReadString();
							isset_receiver_facebook_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 22:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Sender_level = iprot.ReadI32();
							isset_sender_level = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 23:
						if (field.Type == Thrift.Protocol.TType.I32) {
							Receiver_level = iprot.ReadI32();
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 24:
						if (field.Type == Thrift.Protocol.TType.I32) {
							State_id = iprot.ReadI32();
							isset_state_id = true;
						} else { 
							Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs outside 1 to 24 are skipped according to their wire type, so the stream
					// stays aligned for the next field header.
					default: 
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				// ReadFieldEnd closes every field, whether it was read or skipped.
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// These checks run after ReadStructEnd, so when one throws, the stream has already
			// been consumed and this instance holds whatever fields did arrive. Every missing
			// field produces the same INVALID_DATA code, which does not say which field failed.
			if (!isset_eventId)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_zoneId)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_gameId)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_networkId)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_instanceId)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_playerId)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_sender_zone_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_sender_game_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_sender_network_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_sender_instance_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_sender_player_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_receiver_facebook_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_sender_level)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
			if (!isset_state_id)
				throw new Thrift.Protocol.TProtocolException(Thrift.Protocol.TProtocolException.INVALID_DATA);
		}

		/// <summary>
		/// Emits fields in ascending ID order, 1 to 24, and ends with a Stop marker. The fourteen
		/// required fields are always written; optional ones only when their flag is set, and
		/// strings only when also non-null. For example, an instance built with the full
		/// constructor and then given only Date = 0 writes IDs 1 to 11, 17, 21, 22 and 24.
		/// </summary>
		public void Write(Thrift.Protocol.TProtocol oprot) {
			Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("Interaction");
			oprot.WriteStructBegin(struc);
			// A single TField is reused for every field. Each block sets the name, type and ID
			// before WriteFieldBegin, so nothing carries over from the previous field.
			Thrift.Protocol.TField field = new Thrift.Protocol.TField();
			field.Name = "eventId";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(EventId);
			oprot.WriteFieldEnd();
			field.Name = "zoneId";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(ZoneId);
			oprot.WriteFieldEnd();
			field.Name = "gameId";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(GameId);
			oprot.WriteFieldEnd();
			field.Name = "networkId";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(NetworkId);
			oprot.WriteFieldEnd();
			field.Name = "instanceId";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(InstanceId);
			oprot.WriteFieldEnd();
			field.Name = "playerId";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(PlayerId);
			oprot.WriteFieldEnd();
			field.Name = "sender_zone_id";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sender_zone_id);
			oprot.WriteFieldEnd();
			field.Name = "sender_game_id";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sender_game_id);
			oprot.WriteFieldEnd();
			field.Name = "sender_network_id";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 9;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sender_network_id);
			oprot.WriteFieldEnd();
			field.Name = "sender_instance_id";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sender_instance_id);
			oprot.WriteFieldEnd();
			field.Name = "sender_player_id";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sender_player_id);
			oprot.WriteFieldEnd();
			// Optional int fields are guarded by their flag alone, since an int cannot be null.
			if (__isset.receiver_zone_id) {
				field.Name = "receiver_zone_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 12;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Receiver_zone_id);
				oprot.WriteFieldEnd();
			}
			if (__isset.receiver_game_id) {
				field.Name = "receiver_game_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 13;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Receiver_game_id);
				oprot.WriteFieldEnd();
			}
			if (__isset.receiver_network_id) {
				field.Name = "receiver_network_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 14;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Receiver_network_id);
				oprot.WriteFieldEnd();
			}
			if (__isset.receiver_instance_id) {
				field.Name = "receiver_instance_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 15;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Receiver_instance_id);
				oprot.WriteFieldEnd();
			}
			if (__isset.receiver_player_id) {
				field.Name = "receiver_player_id";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 16;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Receiver_player_id);
				oprot.WriteFieldEnd();
			}
			if (__isset.date) {
				field.Name = "date";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 17;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Date);
				oprot.WriteFieldEnd();
			}
			// String fields need both checks: the flag shows the property was assigned, and the
			// null test keeps an assigned null from being written.
			if (Open_graph_object_id != null && __isset.open_graph_object_id) {
				field.Name = "open_graph_object_id";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 18;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Open_graph_object_id);
				oprot.WriteFieldEnd();
			}
			if (Open_graph_action_type != null && __isset.open_graph_action_type) {
				field.Name = "open_graph_action_type";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 19;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Open_graph_action_type);
				oprot.WriteFieldEnd();
			}
			if (Sender_facebook_id != null && __isset.sender_facebook_id) {
				field.Name = "sender_facebook_id";
				field.Type = Thrift.Protocol.TType.String;
				field.ID = 20;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(Sender_facebook_id);
				oprot.WriteFieldEnd();
			}
			// Required, so written with no flag or null check.
			field.Name = "receiver_facebook_id";
			field.Type = Thrift.Protocol.TType.String;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(Receiver_facebook_id);
			oprot.WriteFieldEnd();
			field.Name = "sender_level";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 22;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(Sender_level);
			oprot.WriteFieldEnd();
			// Field 23 sits between two required fields, so this guard interrupts the run of
			// unconditional writes.
			if (__isset.receiver_level) {
				field.Name = "receiver_level";
				field.Type = Thrift.Protocol.TType.I32;
				field.ID = 23;
				oprot.WriteFieldBegin(field);
				oprot.WriteI32(Receiver_level);
				oprot.WriteFieldEnd();
			}
			field.Name = "state_id";
			field.Type = Thrift.Protocol.TType.I32;
			field.ID = 24;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(State_id);
			oprot.WriteFieldEnd();
			// The Stop marker ends the loop in Read; without it, a reader would go on treating the
			// following bytes as field headers.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Builds a readable dump using the same inclusion rules as Write: required values always,
		/// optional ones only when flagged, and optional strings only when also non-null. Values
		/// are appended as they are, so a null Receiver_facebook_id appends nothing after its
		/// label.
		/// </summary>
		public override string ToString() {
			System.Text.StringBuilder __sb = new System.Text.StringBuilder("Interaction(");
			__sb.Append(", EventId: ");
			__sb.Append(EventId);
			__sb.Append(", ZoneId: ");
			__sb.Append(ZoneId);
			__sb.Append(", GameId: ");
			__sb.Append(GameId);
			__sb.Append(", NetworkId: ");
			__sb.Append(NetworkId);
			__sb.Append(", InstanceId: ");
			__sb.Append(InstanceId);
			__sb.Append(", PlayerId: ");
			__sb.Append(PlayerId);
			__sb.Append(", Sender_zone_id: ");
			__sb.Append(Sender_zone_id);
			__sb.Append(", Sender_game_id: ");
			__sb.Append(Sender_game_id);
			__sb.Append(", Sender_network_id: ");
			__sb.Append(Sender_network_id);
			__sb.Append(", Sender_instance_id: ");
			__sb.Append(Sender_instance_id);
			__sb.Append(", Sender_player_id: ");
			__sb.Append(Sender_player_id);
			// The flag guards here mirror the ones in Write, so the text lists the same fields
			// that would go on the wire.
			if (__isset.receiver_zone_id) {
			__sb.Append(", Receiver_zone_id: ");
			__sb.Append(Receiver_zone_id);
			}
			if (__isset.receiver_game_id) {
			__sb.Append(", Receiver_game_id: ");
			__sb.Append(Receiver_game_id);
			}
			if (__isset.receiver_network_id) {
			__sb.Append(", Receiver_network_id: ");
			__sb.Append(Receiver_network_id);
			}
			if (__isset.receiver_instance_id) {
			__sb.Append(", Receiver_instance_id: ");
			__sb.Append(Receiver_instance_id);
			}
			if (__isset.receiver_player_id) {
			__sb.Append(", Receiver_player_id: ");
			__sb.Append(Receiver_player_id);
			}
			if (__isset.date) {
			__sb.Append(", Date: ");
			__sb.Append(Date);
			}
			if (Open_graph_object_id != null && __isset.open_graph_object_id) {
			__sb.Append(", Open_graph_object_id: ");
			__sb.Append(Open_graph_object_id);
			}
			if (Open_graph_action_type != null && __isset.open_graph_action_type) {
			__sb.Append(", Open_graph_action_type: ");
			__sb.Append(Open_graph_action_type);
			}
			if (Sender_facebook_id != null && __isset.sender_facebook_id) {
			__sb.Append(", Sender_facebook_id: ");
			__sb.Append(Sender_facebook_id);
			}
			__sb.Append(", Receiver_facebook_id: ");
			__sb.Append(Receiver_facebook_id);
			__sb.Append(", Sender_level: ");
			__sb.Append(Sender_level);
			if (__isset.receiver_level) {
			__sb.Append(", Receiver_level: ");
			__sb.Append(Receiver_level);
			}
			__sb.Append(", State_id: ");
			__sb.Append(State_id);
			// Closes the parenthesis opened by the "Interaction(" prefix given to the
			// StringBuilder.
			__sb.Append(")");
			return __sb.ToString();
		}
	}
}
