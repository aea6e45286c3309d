/*
 * Holds one payment-shop click record and converts it to and from a Thrift protocol stream. Nine
 * values are plain auto-properties that Write sends unconditionally and Read requires. The other
 * four, ZoneId, DeviceId, StoreId and ConnectionType, are optional and go through setters that
 * raise a matching flag in __isset. Write and ToString read those flags to decide whether to
 * include each optional value. Read assigns optional fields through the same setters, so a decoded
 * optional value comes back flagged and is written again on the next Write.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Elroria.Core.Tracking
{
  /// <summary>
  /// Implements TBase so a protocol can drive Read and Write; Read fills this existing instance in
  /// place rather than returning a new one.
  /// </summary>
  [Serializable]
  public class GamePaymentshopClick : TAbstractBase, TBase
  {
    public int EventId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    private int _zoneId;
    /// <summary>
    /// Assigning any number, 0 included, marks the value present. Nothing in this class lowers the
    /// flag again, so once set it is written on every later Write unless __isset.zoneId is reset by
    /// hand.
    /// </summary>
    public int ZoneId
    {
      get
      {
        return _zoneId;
      }
      set
      {
        __isset.zoneId = true;
        this._zoneId = value;
      }
    }

    public int PlayerId { get; set; }

    public int Date { get; set; }

    public string SessionId { get; set; }

    public int IpLong { get; set; }

    public int ClickSourceId { get; set; }

    private DeviceType _deviceId;
    public DeviceType DeviceId
    {
      get
      {
        return _deviceId;
      }
      set
      {
        __isset.deviceId = true;
        this._deviceId = value;
      }
    }

    private StoreType _storeId;
    public StoreType StoreId
    {
      get
      {
        return _storeId;
      }
      set
      {
        __isset.storeId = true;
        this._storeId = value;
      }
    }

    private ConnectionType _connectionType;
    public ConnectionType ConnectionType
    {
      get
      {
        return _connectionType;
      }
      set
      {
        __isset.connectionType = true;
        this._connectionType = value;
      }
    }

    /// <summary>
    /// Presence flags cover only the four optional values. Required values need none here because
    /// Read checks them with locals and Write sends them unconditionally.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool zoneId;
      public bool deviceId;
      public bool storeId;
      public bool connectionType;
    }

    /// <summary>
    /// Gives EventId a default of 67 and leaves every other value at its type default with no
    /// optional flag raised, so a fresh instance writes no optional fields.
    /// </summary>
    public GamePaymentshopClick() {
      this.EventId = 67;
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the eventId argument replaces the 67
    /// default; the optional values are not parameters and stay unflagged until assigned.
    /// </summary>
    public GamePaymentshopClick(int eventId, int gameId, int networkId, int instanceId, int playerId, int date, string sessionId, int ipLong, int clickSourceId) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.PlayerId = playerId;
      this.Date = date;
      this.SessionId = sessionId;
      this.IpLong = ipLong;
      this.ClickSourceId = clickSourceId;
    }

    /// <summary>
    /// Matches incoming fields by numeric ID, in whatever order they arrive. A field with an
    /// unknown ID, or with a wire type other than the expected one, is skipped rather than
    /// rejected. If an ID repeats, the later value wins. Flags raised by earlier assignments are
    /// never cleared here, so reusing an instance can leave an optional value flagged even when the
    /// new stream lacks it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These locals track the required fields only and exist solely for the completeness checks
      // after the loop.
      bool isset_eventId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_playerId = false;
      bool isset_date = false;
      bool isset_sessionId = false;
      bool isset_ipLong = false;
      bool isset_clickSourceId = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
              isset_eventId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              GameId = iprot.ReadI32();
              isset_gameId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              NetworkId = iprot.ReadI32();
              isset_networkId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              InstanceId = iprot.ReadI32();
              isset_instanceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // Assigning through the property raises __isset.zoneId, which is how a decoded
              // optional value keeps its presence.
              ZoneId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              PlayerId = iprot.ReadI32();
              isset_playerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Date = iprot.ReadI32();
              isset_date = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              SessionId = iprot.ReadString();
              isset_sessionId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              IpLong = iprot.ReadI32();
              isset_ipLong = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              ClickSourceId = iprot.ReadI32();
              isset_clickSourceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              // The int-to-enum cast does not check that the number is a defined DeviceType
              // member, so an unknown value is kept and written back unchanged.
              DeviceId = (DeviceType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              StoreId = (StoreType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              ConnectionType = (ConnectionType)iprot.ReadI32();
            } else { 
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
      // The checks run only after the whole struct is consumed, so values already read stay
      // assigned even when one throws. Example: a stream carrying field 2 as a string skips it,
      // isset_gameId stays false, and the gameId check throws INVALID_DATA.
      if (!isset_eventId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_networkId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_instanceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_date)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sessionId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ipLong)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_clickSourceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Sends fields in ascending ID order and includes the optional ones only when flagged. One
    /// TField object is reused and overwritten for each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("GamePaymentshopClick");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "eventId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(EventId);
      oprot.WriteFieldEnd();
      field.Name = "gameId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(GameId);
      oprot.WriteFieldEnd();
      field.Name = "networkId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(NetworkId);
      oprot.WriteFieldEnd();
      field.Name = "instanceId";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(InstanceId);
      oprot.WriteFieldEnd();
      // Only the flag is tested, not the value, so a ZoneId explicitly set to 0 is still sent.
      if (__isset.zoneId) {
        field.Name = "zoneId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ZoneId);
        oprot.WriteFieldEnd();
      }
      field.Name = "playerId";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "date";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Date);
      oprot.WriteFieldEnd();
      field.Name = "sessionId";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SessionId);
      oprot.WriteFieldEnd();
      field.Name = "ipLong";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(IpLong);
      oprot.WriteFieldEnd();
      field.Name = "clickSourceId";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ClickSourceId);
      oprot.WriteFieldEnd();
      if (__isset.deviceId) {
        field.Name = "deviceId";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DeviceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.storeId) {
        field.Name = "storeId";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StoreId);
        oprot.WriteFieldEnd();
      }
      if (__isset.connectionType) {
        field.Name = "connectionType";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ConnectionType);
        oprot.WriteFieldEnd();
      }
      // Read's loop ends only on Stop, so this marker is what lets a reader find the end of the
      // struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists the required values unconditionally and each optional one only when flagged, in the
    /// same order Write uses.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("GamePaymentshopClick(");
      __sb.Append(", EventId: ");
      __sb.Append(EventId);
      __sb.Append(", GameId: ");
      __sb.Append(GameId);
      __sb.Append(", NetworkId: ");
      __sb.Append(NetworkId);
      __sb.Append(", InstanceId: ");
      __sb.Append(InstanceId);
      if (__isset.zoneId) {
        __sb.Append(", ZoneId: ");
        __sb.Append(ZoneId);
      }
      __sb.Append(", PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(", Date: ");
      __sb.Append(Date);
      __sb.Append(", SessionId: ");
      __sb.Append(SessionId);
      __sb.Append(", IpLong: ");
      __sb.Append(IpLong);
      __sb.Append(", ClickSourceId: ");
      __sb.Append(ClickSourceId);
      if (__isset.deviceId) {
        __sb.Append(", DeviceId: ");
        // Appending an enum gives its member name, or the bare number when the value is not a
        // defined member.
        __sb.Append(DeviceId);
      }
      if (__isset.storeId) {
        __sb.Append(", StoreId: ");
        __sb.Append(StoreId);
      }
      if (__isset.connectionType) {
        __sb.Append(", ConnectionType: ");
        __sb.Append(ConnectionType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
