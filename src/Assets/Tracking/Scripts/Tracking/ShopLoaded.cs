/*
 * Holds one shop-load tracking record and converts it to and from a Thrift protocol stream. Eight
 * fields are required when reading. Six are optional, each guarded by a flag in __isset that its
 * property setter raises. Read accepts a field only when its ID and wire type match, skips
 * anything else, and throws after the struct ends if a required field is absent. Write sends
 * required fields always and optional ones only when flagged, in ascending ID order, and ToString
 * applies the same presence rules, so an unflagged value appears in neither.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Elroria.Core.Tracking
{
  [Serializable]
  public class ShopLoaded : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the six optional properties. Only their setters write them in this class,
    /// which keeps each value in step with its __isset flag.
    /// </summary>
    private int _zoneId;
    private string _microtime;
    private StoreType _storeId;
    private DeviceType _deviceId;
    private ConnectionType _connectionType;
    private int _is_maintenance_page_shown;

    public int EventId { get; set; }

    public int PlayerId { get; set; }

    public int InstanceId { get; set; }

    public int NetworkId { get; set; }

    public int GameId { get; set; }

    /// <summary>
    /// Any assignment, including 0, marks ZoneId present, so from then on it is written as field 6.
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

    public int Date { get; set; }

    public string SessionId { get; set; }

    /// <summary>
    /// Setting Microtime to null still raises its flag. Write and ToString also require a non-null
    /// value, so a null Microtime behaves as if it were absent.
    /// </summary>
    public string Microtime
    {
      get
      {
        return _microtime;
      }
      set
      {
        __isset.microtime = true;
        this._microtime = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="ShopType"/>
    /// </summary>
    public ShopType ShopId { get; set; }

    /// <summary>
    /// 
    /// <seealso cref="StoreType"/>
    /// </summary>
    public StoreType StoreId
    {
      get
      {
        return _storeId;
      }
      // The flag is raised on every assignment, so even the enum's zero value is sent once it has
      // been set.
      set
      {
        __isset.storeId = true;
        this._storeId = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="DeviceType"/>
    /// </summary>
    public DeviceType DeviceId
    {
      get
      {
        return _deviceId;
      }
      // As with StoreId, assignment alone decides whether field 13 is written, whatever the value.
      set
      {
        __isset.deviceId = true;
        this._deviceId = value;
      }
    }

    /// <summary>
    /// 
    /// <seealso cref="ConnectionType"/>
    /// </summary>
    public ConnectionType ConnectionType
    {
      get
      {
        return _connectionType;
      }
      // Assignment alone decides whether field 14 is written.
      set
      {
        __isset.connectionType = true;
        this._connectionType = value;
      }
    }

    /// <summary>
    /// Carried as a 32-bit int on the wire (field 15) rather than a Thrift bool. Any assigned
    /// value, including 0, is sent.
    /// </summary>
    public int Is_maintenance_page_shown
    {
      get
      {
        return _is_maintenance_page_shown;
      }
      set
      {
        __isset.is_maintenance_page_shown = true;
        this._is_maintenance_page_shown = value;
      }
    }

    /// <summary>
    /// The parameterless constructor presets EventId to 66. All six optional flags start false.
    /// </summary>
    public ShopLoaded()
    {
      this.EventId = 66;
    }

    /// <summary>
    /// This constructor takes only the required fields and runs none of the optional setters. A
    /// record built here therefore writes only required fields until optional properties are
    /// assigned.
    /// </summary>
    public ShopLoaded(int eventId, int playerId, int instanceId, int networkId, int gameId, int date, string sessionId, ShopType shopId) : this()
    {
      this.EventId = eventId;
      this.PlayerId = playerId;
      this.InstanceId = instanceId;
      this.NetworkId = networkId;
      this.GameId = gameId;
      this.Date = date;
      this.SessionId = sessionId;
      this.ShopId = shopId;
    }

    /// <summary>
    /// A public field, so clearing a flag suppresses its field in Write and ToString while the
    /// stored value stays unchanged.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool zoneId;
      public bool microtime;
      public bool storeId;
      public bool deviceId;
      public bool connectionType;
      public bool is_maintenance_page_shown;
    }

    /// <summary>
    /// Fills this instance from iprot. A field with a matching ID but the wrong wire type is
    /// skipped, and for required fields it then counts as missing. A repeated ID overwrites the
    /// earlier value. The required checks run after ReadStructEnd, so the stream is fully consumed
    /// first, and values read before a failure remain on the object.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      bool isset_eventId = false;
      bool isset_playerId = false;
      bool isset_instanceId = false;
      bool isset_networkId = false;
      bool isset_gameId = false;
      bool isset_date = false;
      bool isset_sessionId = false;
      bool isset_shopId = false;
      // Local flags exist only for the eight required fields. The optional ones record presence
      // through their setters instead.
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        {
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32)
            {
              EventId = iprot.ReadI32();
              isset_eventId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32)
            {
              PlayerId = iprot.ReadI32();
              isset_playerId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32)
            {
              InstanceId = iprot.ReadI32();
              isset_instanceId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32)
            {
              NetworkId = iprot.ReadI32();
              isset_networkId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32)
            {
              GameId = iprot.ReadI32();
              isset_gameId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32)
            {
              ZoneId = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32)
            {
              Date = iprot.ReadI32();
              isset_date = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String)
            {
              SessionId = iprot.ReadString();
              isset_sessionId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String)
            {
              // Microtime goes through its setter, which raises its flag. Because it is optional,
              // it has no check after the loop.
              Microtime = iprot.ReadString();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32)
            {
              ShopId = (ShopType)iprot.ReadI32();
              isset_shopId = true;
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32)
            {
              // Enum casts here accept any int, including values that are not defined members of
              // the target enum.
              StoreId = (StoreType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32)
            {
              DeviceId = (DeviceType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32)
            {
              // The this. qualifier marks the property, since the cast on the same line names the
              // enum type that shares its name.
              this.ConnectionType = (ConnectionType)iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32)
            {
              Is_maintenance_page_shown = iprot.ReadI32();
            }
            else
            {
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, including the unused 7, are skipped whole so that decoding can continue.
          default:
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Only these eight fields are enforced. A message carrying none of fields 6 and 10 to 15
      // still reads successfully.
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
      if (!isset_date)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sessionId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_shopId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes the required fields unconditionally and each optional field only when its flag is
    /// set, in ascending ID order, reusing one TField. The closing WriteFieldStop is what ends
    /// Read's loop on the other side.
    /// </summary>
    public void Write(TProtocol oprot)
    {
      TStruct struc = new TStruct("ShopLoaded");
      oprot.WriteStructBegin(struc);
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
      if (__isset.zoneId)
      {
        field.Name = "zoneId";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ZoneId);
        oprot.WriteFieldEnd();
      }
      field.Name = "date";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Date);
      oprot.WriteFieldEnd();
      field.Name = "sessionId";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SessionId);
      oprot.WriteFieldEnd();
      // Microtime needs both a non-null value and its flag, so a flagged null is left out rather
      // than written.
      if (Microtime != null && __isset.microtime)
      {
        field.Name = "microtime";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Microtime);
        oprot.WriteFieldEnd();
      }
      field.Name = "shopId";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ShopId);
      oprot.WriteFieldEnd();
      // Each optional enum is written as its underlying int, and only after its setter has run.
      if (__isset.storeId)
      {
        field.Name = "storeId";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StoreId);
        oprot.WriteFieldEnd();
      }
      if (__isset.deviceId)
      {
        field.Name = "deviceId";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DeviceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.connectionType)
      {
        field.Name = "connectionType";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ConnectionType);
        oprot.WriteFieldEnd();
      }
      if (__isset.is_maintenance_page_shown)
      {
        field.Name = "is_maintenance_page_shown";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Is_maintenance_page_shown);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Mirrors Write's conditions field by field, including the extra null check on Microtime, so
    /// the text shows the same fields that would be sent.
    /// </summary>
    public override string ToString()
    {
      StringBuilder __sb = new StringBuilder("ShopLoaded(");
      __sb.Append(", EventId: ");
      __sb.Append(this.EventId);
      __sb.Append(", PlayerId: ");
      __sb.Append(this.PlayerId);
      __sb.Append(", InstanceId: ");
      __sb.Append(this.InstanceId);
      __sb.Append(", NetworkId: ");
      __sb.Append(this.NetworkId);
      __sb.Append(", GameId: ");
      __sb.Append(this.GameId);
      if (__isset.zoneId)
      {
        __sb.Append(", ZoneId: ");
        __sb.Append(this.ZoneId);
      }
      __sb.Append(", Date: ");
      __sb.Append(this.Date);
      __sb.Append(", SessionId: ");
      __sb.Append(this.SessionId);
      if (Microtime != null && __isset.microtime)
      {
        __sb.Append(", Microtime: ");
        __sb.Append(this.Microtime);
      }
      __sb.Append(", ShopId: ");
      __sb.Append(this.ShopId);
      if (__isset.storeId)
      {
        __sb.Append(", StoreId: ");
        __sb.Append(this.StoreId);
      }
      if (__isset.deviceId)
      {
        __sb.Append(", DeviceId: ");
        __sb.Append(this.DeviceId);
      }
      if (__isset.connectionType)
      {
        __sb.Append(", ConnectionType: ");
        __sb.Append(this.ConnectionType);
      }
      if (__isset.is_maintenance_page_shown)
      {
        __sb.Append(", Is_maintenance_page_shown: ");
        __sb.Append(this.Is_maintenance_page_shown);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
