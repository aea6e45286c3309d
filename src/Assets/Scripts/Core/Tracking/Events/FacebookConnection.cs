/*
 * Defines a record that is converted to and from the Thrift wire format. Read walks the incoming
 * fields by numeric ID, skips any field that is unknown or has the wrong type, and then throws if
 * any of the nine required fields never arrived. Write always emits the required fields in ID
 * order, but emits the two optional strings (IDs 9 and 11) only when they are non-null and their
 * Isset flag is set. The optional property setters raise those flags, and Write and ToString read
 * them, so the Isset struct is state shared across the class.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;

namespace Elroria.Core.Tracking
{
  [Serializable]
  public class FacebookConnection : TAbstractBase, TBase {
    /// <summary>
    /// The parameterless constructor is what deserialization uses before Read. It presets EventId
    /// to 98, which Read replaces whenever field 1 is present.
    /// </summary>
    public FacebookConnection() {
      this.EventId = 98;
    }

    /// <summary>
    /// Chaining to this() applies the 98 default first, and eventId then overwrites it. Neither
    /// optional field is assigned here, so both Isset flags stay false and Write leaves fields 9
    /// and 11 out.
    /// </summary>
    public FacebookConnection(int eventId, int playerId, int instanceId, int networkId, int gameId, int zoneId, int timestamp, string facebook_connection_state, int game_level) : this() {
      this.EventId = eventId;
      this.PlayerId = playerId;
      this.InstanceId = instanceId;
      this.NetworkId = networkId;
      this.GameId = gameId;
      this.ZoneId = zoneId;
      this.Timestamp = timestamp;
      this.Facebook_connection_state = facebook_connection_state;
      this.Game_level = game_level;
    }

    public int EventId { get; set; }

    public int PlayerId { get; set; }

    public int InstanceId { get; set; }

    public int NetworkId { get; set; }

    public int GameId { get; set; }

    public int ZoneId { get; set; }

    public int Timestamp { get; set; }

    public string Facebook_connection_state { get; set; }

    /// <summary>
    /// The setter raises the flag on any assignment, including null. Write also requires a non-null
    /// value, so a null assigned here is still omitted.
    /// </summary>
    private string _user_external_id;
    public string User_external_id {
      get {
        return _user_external_id;
      }
      set {
        __isset.user_external_id = true;
        this._user_external_id = value;
      }
    }

    public int Game_level { get; set; }

    private string _facebook_business_token;
    public string Facebook_business_token {
      get {
        return _facebook_business_token;
      }
      set {
        __isset.facebook_business_token = true;
        this._facebook_business_token = value;
      }
    }


    /// <summary>
    /// Only the two optional fields have flags; every other field is always written. The field is
    /// public, so a caller can clear a flag to drop a value from output without nulling the
    /// property.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool user_external_id;
      public bool facebook_business_token;
    }

    /// <summary>
    /// Fields missing from the stream keep whatever values the instance already had, including
    /// optional ones, so reading into a reused instance can carry stale data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_eventId = false;
      bool isset_playerId = false;
      bool isset_instanceId = false;
      bool isset_networkId = false;
      bool isset_gameId = false;
      bool isset_zoneId = false;
      bool isset_timestamp = false;
      bool isset_facebook_connection_state = false;
      bool isset_game_level = false;
      TField field;
      iprot.ReadStructBegin();
      // Dispatch is by field ID, so the order of fields on the wire does not matter. The loop ends
      // only at the Stop marker that Write emits last.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A matching ID with the wrong wire type is skipped, and its required flag stays
            // false. For example, field 1 sent as a string is skipped and then makes Read throw
            // INVALID_DATA.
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
              ZoneId = iprot.ReadI32();
              isset_zoneId = true;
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
              Facebook_connection_state = iprot.ReadString();
              isset_facebook_connection_state = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Fields 9 and 11 go through the property setters, which raise their Isset flags. As a
          // result, a read followed by a write re-emits them.
          case 9:
            if (field.Type == TType.String) {
              User_external_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Game_level = iprot.ReadI32();
              isset_game_level = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              Facebook_business_token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skipping unknown IDs lets this reader accept streams that carry extra fields it does
          // not know.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // This is called for every field, including skipped ones, so the protocol stays aligned
        // for the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required checks run only after ReadStructEnd, so the whole struct has been consumed
      // before any exception is thrown. Every missing required field produces the same
      // INVALID_DATA error.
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
      if (!isset_zoneId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_facebook_connection_state)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_game_level)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Fields are emitted in ascending ID order, 1 through 11, with the optional 9 and 11
    /// interleaved at their positions.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FacebookConnection");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Each block sets Name, Type and ID before
      // WriteFieldBegin, so no value leaks from the previous field.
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
      field.Name = "zoneId";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ZoneId);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Timestamp);
      oprot.WriteFieldEnd();
      field.Name = "facebook_connection_state";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      // As a required field it is written with no null or Isset check, unlike fields 9 and 11.
      oprot.WriteString(Facebook_connection_state);
      oprot.WriteFieldEnd();
      // Both conditions must hold: the value was set through the property and is not null.
      if (User_external_id != null && __isset.user_external_id) {
        field.Name = "user_external_id";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(User_external_id);
        oprot.WriteFieldEnd();
      }
      field.Name = "game_level";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Game_level);
      oprot.WriteFieldEnd();
      if (Facebook_business_token != null && __isset.facebook_business_token) {
        field.Name = "facebook_business_token";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Facebook_business_token);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends Read's field loop, so it must come last, before
      // WriteStructEnd.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Produces a debug string that starts with "FacebookConnection(, EventId: ". For example:
    /// "FacebookConnection(, EventId: 98, PlayerId: 5, …, Game_level: 3)". The optional parts
    /// appear under the same conditions Write uses.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FacebookConnection(");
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
      __sb.Append(", ZoneId: ");
      __sb.Append(ZoneId);
      __sb.Append(", Timestamp: ");
      __sb.Append(Timestamp);
      __sb.Append(", Facebook_connection_state: ");
      __sb.Append(Facebook_connection_state);
      // This mirrors the Write condition, so the string lists exactly the optional fields that
      // would be serialized.
      if (User_external_id != null && __isset.user_external_id) {
        __sb.Append(", User_external_id: ");
        __sb.Append(User_external_id);
      }
      __sb.Append(", Game_level: ");
      __sb.Append(Game_level);
      if (Facebook_business_token != null && __isset.facebook_business_token) {
        __sb.Append(", Facebook_business_token: ");
        __sb.Append(Facebook_business_token);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
