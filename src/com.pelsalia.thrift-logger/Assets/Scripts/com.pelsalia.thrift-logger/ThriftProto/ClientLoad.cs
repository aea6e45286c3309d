/*
 * Defines the ClientLoad tracking event as a Thrift struct that is serialised and parsed by
 * numeric field IDs 1 through 12. Write emits the fields in ID order. Read takes them in any order
 * and rejects input that lacks any of its eleven required fields. ZoneId (ID 5) is the only
 * optional field: its setter records presence in __isset, and Write and ToString emit it only when
 * that flag is set. The parameterless constructor gives EventId a default of 30.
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
    public class ClientLoad : TAbstractBase, TBase {

    /// <summary>
    /// Every other constructor and Read start from here. EventId keeps 30 unless a caller or Read
    /// assigns it.
    /// </summary>
    public ClientLoad() {
      this.EventId = 30;
    }

    /// <summary>
    /// Takes all eleven fields that Read requires and leaves out ZoneId. An object built this way
    /// therefore serialises without field 5 until ZoneId is assigned.
    /// </summary>
    public ClientLoad(int eventId, int gameId, int networkId, int instanceId, int date, string lang, int distributorId, int versionDate, string websiteId, string accountHash, string referrer) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.Date = date;
      this.Lang = lang;
      this.DistributorId = distributorId;
      this.VersionDate = versionDate;
      this.WebsiteId = websiteId;
      this.AccountHash = accountHash;
      this.Referrer = referrer;
    }

    public int EventId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    /// <summary>
    /// Any assignment, 0 included, sets __isset.zoneId, and nothing shown resets it.
    /// </summary>
    private int _zoneId;
    public int ZoneId {
      get {
        return _zoneId;
      }
      set {
        __isset.zoneId = true;
        this._zoneId = value;
      }
    }

    public int Date { get; set; }

    public string Lang { get; set; }

    public int DistributorId { get; set; }

    public int VersionDate { get; set; }

    public string WebsiteId { get; set; }

    public string AccountHash { get; set; }

    public string Referrer { get; set; }


    /// <summary>
    /// Holds one flag, for ZoneId, and starts false. Setting it directly changes whether Write
    /// emits ZoneId.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool zoneId;
    }

    /// <summary>
    /// Walks the field headers until Stop, assigning each known ID whose wire type matches and
    /// skipping the rest. Eleven local flags record which required fields arrived, and any absent
    /// one causes INVALID_DATA after the struct end. Values assigned before the throw remain on the
    /// object.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      bool isset_eventId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_date = false;
      bool isset_lang = false;
      bool isset_distributorId = false;
      bool isset_versionDate = false;
      bool isset_websiteId = false;
      bool isset_accountHash = false;
      bool isset_referrer = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Field order on the wire does not matter here. A duplicated ID simply overwrites the
        // earlier value.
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
              // The property setter records ZoneId's presence. Because there is no local flag for
              // it, a missing field 5 never causes Read to fail.
              ZoneId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Date = iprot.ReadI32();
              isset_date = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            // String fields are accepted only with TType.String. Any other type is skipped, and
            // the required check then reports lang as missing.
            if (field.Type == TType.String) {
              Lang = iprot.ReadString();
              isset_lang = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              DistributorId = iprot.ReadI32();
              isset_distributorId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              VersionDate = iprot.ReadI32();
              isset_versionDate = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              WebsiteId = iprot.ReadString();
              isset_websiteId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              AccountHash = iprot.ReadString();
              isset_accountHash = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              Referrer = iprot.ReadString();
              isset_referrer = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skips unknown IDs, such as 13 or higher, so the stream stays aligned and extra fields
          // are ignored.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks follow the declaration order of the locals. Every failure raises the same
      // INVALID_DATA code, so the exception does not identify which field was missing.
      if (!isset_eventId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_networkId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_instanceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_date)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lang)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_distributorId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_versionDate)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_websiteId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_accountHash)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_referrer)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes every required field unconditionally, so an object that was never filled still
    /// produces a complete struct with default values. ZoneId is the one conditional field, and the
    /// same TField instance carries each header in turn.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ClientLoad");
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
      // Only the flag is checked, because an int field has no null state. A ZoneId set to 0 is
      // still sent.
      if (__isset.zoneId) {
        field.Name = "zoneId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ZoneId);
        oprot.WriteFieldEnd();
      }
      field.Name = "date";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Date);
      oprot.WriteFieldEnd();
      // The string fields Lang, WebsiteId, AccountHash and Referrer are written without any
      // presence or null check.
      field.Name = "lang";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Lang);
      oprot.WriteFieldEnd();
      field.Name = "distributorId";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DistributorId);
      oprot.WriteFieldEnd();
      field.Name = "versionDate";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(VersionDate);
      oprot.WriteFieldEnd();
      field.Name = "websiteId";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(WebsiteId);
      oprot.WriteFieldEnd();
      field.Name = "accountHash";
      field.Type = TType.String;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AccountHash);
      oprot.WriteFieldEnd();
      field.Name = "referrer";
      field.Type = TType.String;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Referrer);
      oprot.WriteFieldEnd();
      // Ends the field list so that a reader's loop stops.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Because every segment begins with ", ", a default object renders as "ClientLoad(, EventId:
    /// 30, GameId: 0, …". The ZoneId segment appears only when its flag is set.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("ClientLoad(");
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
      __sb.Append(", Date: ");
      __sb.Append(Date);
      __sb.Append(", Lang: ");
      __sb.Append(Lang);
      __sb.Append(", DistributorId: ");
      __sb.Append(DistributorId);
      __sb.Append(", VersionDate: ");
      __sb.Append(VersionDate);
      __sb.Append(", WebsiteId: ");
      __sb.Append(WebsiteId);
      __sb.Append(", AccountHash: ");
      __sb.Append(AccountHash);
      __sb.Append(", Referrer: ");
      __sb.Append(Referrer);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
