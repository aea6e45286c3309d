/*
 * Holds one tracking event record and converts it to and from the Thrift wire format through any
 * TProtocol. Callers fill the properties, one by one or through the ten-argument constructor, and
 * then call Write. A receiver creates an empty instance and calls Read, which fills the same
 * properties and throws TProtocolException when a required field is absent. Two string fields, ids
 * 8 and 9, are optional: their setters raise flags in __isset, and Write and ToString include each
 * one only when its flag is set and its value is non-null. The other ten fields are always written
 * and are required on read.
 */
using System;
using Thrift.Protocol;
namespace Elroria.Core.Tracking
{
	[Serializable]
	public class OpenGraphStory : TAbstractBase, TBase
	{
		/// <summary>
		/// Backing fields for the two optional strings, so that their setters can record each
		/// assignment in __isset.
		/// </summary>
		private string _open_graph_object_name;
		private string _open_graph_action_name;

		public int EventId { get; set; }

		public int PlayerId { get; set; }

		public int InstanceId { get; set; }

		public int NetworkId { get; set; }

		public int GameId { get; set; }

		public int ZoneId { get; set; }

		public int Timestamp { get; set; }

		/// <summary>
		/// Assigning through this setter marks the field as set, even when the value is null; Write
		/// still leaves field 8 out while the value is null.
		/// </summary>
		public string Open_graph_object_name
		{
			get
			{
				return this._open_graph_object_name;
			}
			set
			{
				this.__isset.open_graph_object_name = true;
				this._open_graph_object_name = value;
			}
		}

		/// <summary>
		/// Same rule as Open_graph_object_name, applied to field id 9 and its own __isset flag.
		/// </summary>
		public string Open_graph_action_name
		{
			get
			{
				return this._open_graph_action_name;
			}
			set
			{
				this.__isset.open_graph_action_name = true;
				this._open_graph_action_name = value;
			}
		}

		public string Facebook_id { get; set; }

		public int Game_level { get; set; }

		public int Open_graph_story_state_id { get; set; }

		/// <summary>
		/// Public mutable struct, so callers can also raise or clear the flags directly. Both flags
		/// start false, and Read never clears them, so a reused instance keeps earlier flags and
		/// values when a later stream has no id 8 or 9.
		/// </summary>
		public OpenGraphStory.Isset __isset;

		[Serializable]
		public struct Isset
		{
			public bool open_graph_object_name;

			public bool open_graph_action_name;
		}

		/// <summary>
		/// EventId = 126 is the only default; every other int starts at 0 and every string at null.
		/// </summary>
		public OpenGraphStory()
		{
			this.EventId = 126;
		}

		/// <summary>
		/// Chains to the default constructor, so EventId is first set to 126 and then overwritten
		/// by the argument. The optional strings have no parameter here, so their __isset flags
		/// stay false until those properties are assigned.
		/// </summary>
		public OpenGraphStory(int eventId, int playerId, int instanceId, int networkId, int gameId, int zoneId, int timestamp, string facebook_id, int game_level, int open_graph_story_state_id) : this()
		{
			this.EventId = eventId;
			this.PlayerId = playerId;
			this.InstanceId = instanceId;
			this.NetworkId = networkId;
			this.GameId = gameId;
			this.ZoneId = zoneId;
			this.Timestamp = timestamp;
			this.Facebook_id = facebook_id;
			this.Game_level = game_level;
			this.Open_graph_story_state_id = open_graph_story_state_id;
		}

		/// <summary>
		/// Reads fields until the Stop marker and matches each one by id and wire type. A field
		/// with an unknown id, or with a type other than the expected one, goes to
		/// TProtocolUtil.Skip so the stream stays aligned on the next field. A repeated id
		/// overwrites the earlier value. The required checks run only after ReadStructEnd, so the
		/// whole struct is consumed before any TProtocolException is thrown.
		/// </summary>
		public void Read(TProtocol iprot)
		{
			// One local flag for each required field. Ids 8 and 9 have none because they are
			// optional and are tracked through __isset by their setters.
			bool hasEventId = false;
			bool hasPlayerId = false;
			bool hasInstanceId = false;
			bool hasNetworkId = false;
			bool hasGameId = false;
			bool hasZoneId = false;
			bool hasTimestamp = false;
			bool hasFacebookId = false;
			bool hasGameLevel = false;
			bool hasStoryStateId = false;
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
						// A required field sent with the wrong type is skipped and its flag stays
						// false, which makes the required check after the loop throw.
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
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
				case 3:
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
				case 4:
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
				case 5:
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
				case 6:
					if (field.Type == TType.I32)
					{
						this.ZoneId = iprot.ReadI32();
						hasZoneId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 7:
					if (field.Type == TType.I32)
					{
						this.Timestamp = iprot.ReadI32();
						hasTimestamp = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 8:
					if (field.Type == TType.String)
					{
						// Going through the property setter raises __isset.open_graph_object_name,
						// so a value read here is written again by a later Write.
						this.Open_graph_object_name = iprot.ReadString();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 9:
					if (field.Type == TType.String)
					{
						this.Open_graph_action_name = iprot.ReadString();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 10:
					if (field.Type == TType.String)
					{
						this.Facebook_id = iprot.ReadString();
						hasFacebookId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 11:
					if (field.Type == TType.I32)
					{
						this.Game_level = iprot.ReadI32();
						hasGameLevel = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 12:
					if (field.Type == TType.I32)
					{
						this.Open_graph_story_state_id = iprot.ReadI32();
						hasStoryStateId = true;
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Unknown ids are skipped rather than rejected, so a sender that adds extra fields
				// can still be read.
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
			// Checked in id order. Every missing field raises the same TProtocolException(1), so
			// the exception alone does not identify which field was absent.
			if (!hasEventId)
			{
				throw new TProtocolException(1);
			}
			if (!hasPlayerId)
			{
				throw new TProtocolException(1);
			}
			if (!hasInstanceId)
			{
				throw new TProtocolException(1);
			}
			if (!hasNetworkId)
			{
				throw new TProtocolException(1);
			}
			if (!hasGameId)
			{
				throw new TProtocolException(1);
			}
			if (!hasZoneId)
			{
				throw new TProtocolException(1);
			}
			if (!hasTimestamp)
			{
				throw new TProtocolException(1);
			}
			if (!hasFacebookId)
			{
				throw new TProtocolException(1);
			}
			if (!hasGameLevel)
			{
				throw new TProtocolException(1);
			}
			if (!hasStoryStateId)
			{
				throw new TProtocolException(1);
			}
		}

		/// <summary>
		/// Writes fields in ascending id order: ids 1 to 7, then 8 and 9 when present, then 10 to
		/// 12, and finally the Stop marker that ends the receiver's Read loop.
		/// </summary>
		public void Write(TProtocol oprot)
		{
			TStruct struc = new TStruct("OpenGraphStory");
			oprot.WriteStructBegin(struc);
			// TField is a value type reused for every field. WriteFieldBegin receives a copy, so
			// overwriting Name, Type and ID before each call is enough.
			TField field = default(TField);
			field.Name = "eventId";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.EventId);
			oprot.WriteFieldEnd();
			field.Name = "playerId";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.PlayerId);
			oprot.WriteFieldEnd();
			field.Name = "instanceId";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.InstanceId);
			oprot.WriteFieldEnd();
			field.Name = "networkId";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.NetworkId);
			oprot.WriteFieldEnd();
			field.Name = "gameId";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.GameId);
			oprot.WriteFieldEnd();
			field.Name = "zoneId";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.ZoneId);
			oprot.WriteFieldEnd();
			field.Name = "timestamp";
			field.Type = TType.I32;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.Timestamp);
			oprot.WriteFieldEnd();
			// Both conditions must hold. The flag alone would let through a null assigned by the
			// setter, and a non-null value alone would ignore a flag that was cleared directly.
			if (this.Open_graph_object_name != null && this.__isset.open_graph_object_name)
			{
				field.Name = "open_graph_object_name";
				field.Type = TType.String;
				field.ID = 8;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(this.Open_graph_object_name);
				oprot.WriteFieldEnd();
			}
			if (this.Open_graph_action_name != null && this.__isset.open_graph_action_name)
			{
				field.Name = "open_graph_action_name";
				field.Type = TType.String;
				field.ID = 9;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(this.Open_graph_action_name);
				oprot.WriteFieldEnd();
			}
			// Written without any flag check because Read requires id 10; Facebook_id has no
			// __isset entry.
			field.Name = "facebook_id";
			field.Type = TType.String;
			field.ID = 10;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(this.Facebook_id);
			oprot.WriteFieldEnd();
			field.Name = "game_level";
			field.Type = TType.I32;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.Game_level);
			oprot.WriteFieldEnd();
			field.Name = "open_graph_story_state_id";
			field.Type = TType.I32;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(this.Open_graph_story_state_id);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		/// <summary>
		/// Lists the fields in the same order as Write and leaves out the optional strings under
		/// the same condition Write uses.
		/// </summary>
		public override string ToString()
		{
			global::System.Text.StringBuilder stringBuilder = new global::System.Text.StringBuilder("OpenGraphStory(");
			stringBuilder.Append(", EventId: ");
			stringBuilder.Append(this.EventId);
			stringBuilder.Append(", PlayerId: ");
			stringBuilder.Append(this.PlayerId);
			stringBuilder.Append(", InstanceId: ");
			stringBuilder.Append(this.InstanceId);
			stringBuilder.Append(", NetworkId: ");
			stringBuilder.Append(this.NetworkId);
			stringBuilder.Append(", GameId: ");
			stringBuilder.Append(this.GameId);
			stringBuilder.Append(", ZoneId: ");
			stringBuilder.Append(this.ZoneId);
			stringBuilder.Append(", Timestamp: ");
			stringBuilder.Append(this.Timestamp);
			if (this.Open_graph_object_name != null && this.__isset.open_graph_object_name)
			{
				stringBuilder.Append(", Open_graph_object_name: ");
				stringBuilder.Append(this.Open_graph_object_name);
			}
			if (this.Open_graph_action_name != null && this.__isset.open_graph_action_name)
			{
				stringBuilder.Append(", Open_graph_action_name: ");
				stringBuilder.Append(this.Open_graph_action_name);
			}
			stringBuilder.Append(", Facebook_id: ");
			stringBuilder.Append(this.Facebook_id);
			stringBuilder.Append(", Game_level: ");
			stringBuilder.Append(this.Game_level);
			stringBuilder.Append(", Open_graph_story_state_id: ");
			stringBuilder.Append(this.Open_graph_story_state_id);
			stringBuilder.Append(")");
			return stringBuilder.ToString();
		}
	}
}
