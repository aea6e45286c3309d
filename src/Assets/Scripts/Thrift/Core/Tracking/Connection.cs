/*
 * Holds one record of integer, string and enum values and moves it through a Thrift TProtocol:
 * Read parses it from an input protocol and Write emits it to an output protocol under field IDs 1
 * to 31. Twenty values are required. Read throws a TProtocolException if any of them is absent,
 * and Write emits them unconditionally. The eleven optional values record their presence in the
 * shared __isset struct through their property setters, and Write and ToString include an optional
 * value only when its flag is set (and, for strings, only when it is also non-null). Read assigns
 * optional values through those same setters, so a read-then-write round trip keeps exactly the
 * optional values that were present.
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
  /// Deriving from TAbstractBase and implementing TBase lets Thrift protocols handle it through
  /// Read and Write. The [Serializable] attribute also allows .NET serialization of its fields,
  /// including the __isset flags.
  /// </summary>
  [Serializable]
  public class Connection : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields exist only for the eleven optional values, because their setters must also
    /// record presence in __isset. The required values use auto-properties and have no presence
    /// tracking at all.
    /// </summary>
    private int _zoneId;
    private Elroria.Core.Tracking.StoreType _storeId;
    private Elroria.Core.Tracking.DeviceType _deviceId;
    private Elroria.Core.Tracking.ConnectionType _connectionType;
    private string _placement;
    private string _keyword;
    private string _googleNetwork;
    private int _camp;
    private int _adgr;
    private int _aid;
    private string _matchtype;

    /// <summary>
    /// Holds one presence flag per optional value. In a new instance every flag is false because
    /// the struct is zero-initialized, and each optional property setter sets its own flag to true.
    /// Write and ToString read these flags to decide whether to emit an optional value.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool zoneId;
      public bool storeId;
      public bool deviceId;
      public bool connectionType;
      public bool placement;
      public bool keyword;
      public bool googleNetwork;
      public bool camp;
      public bool adgr;
      public bool aid;
      public bool matchtype;
    }

    /// <summary>
    /// Sets EventId to 2 for an instance built without arguments. The other required values keep
    /// their type defaults (0 or null), and no optional flag is set.
    /// </summary>
    public Connection() {
      this.EventId = 2;
    }

    /// <summary>
    /// Runs the parameterless constructor first, so its EventId of 2 is replaced at once by the
    /// eventId argument; for example, new Connection(7, ...) yields EventId 7, not 2. Only the
    /// twenty required values are taken here. Optional values stay unset until assigned through
    /// their properties, so Write omits them.
    /// </summary>
    public Connection(int eventId, int gameId, int networkId, int instanceId, int playerId, int date, string lang, string conTime, string roundTime, int downloadrate, int bluebox, int delay, int clientTimeZone, string accountHash, string referrer, int partnerId, int creative, int lp, string cid, string tid) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.PlayerId = playerId;
      this.Date = date;
      this.Lang = lang;
      this.ConTime = conTime;
      this.RoundTime = roundTime;
      this.Downloadrate = downloadrate;
      this.Bluebox = bluebox;
      this.Delay = delay;
      this.ClientTimeZone = clientTimeZone;
      this.AccountHash = accountHash;
      this.Referrer = referrer;
      this.PartnerId = partnerId;
      this.Creative = creative;
      this.Lp = lp;
      this.Cid = cid;
      this.Tid = tid;
    }

    public int EventId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    /// <summary>
    /// Assigning ZoneId, even to 0, sets __isset.zoneId, so Write then emits field 5. The getter
    /// returns 0 when nothing was assigned, and only the flag tells that apart from an explicit 0.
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

    public int PlayerId { get; set; }

    public int Date { get; set; }

    public string Lang { get; set; }

    public string ConTime { get; set; }

    public string RoundTime { get; set; }

    public int Downloadrate { get; set; }

    public int Bluebox { get; set; }

    public int Delay { get; set; }

    public int ClientTimeZone { get; set; }

    public string AccountHash { get; set; }

    public string Referrer { get; set; }

    /// <summary>
    /// The enum-typed optional values travel as I32 through casts. A received integer is cast to
    /// the enum without checking that it is a defined member, so an unknown number is kept as that
    /// numeric value.
    /// </summary>
    public Elroria.Core.Tracking.StoreType StoreId {
      get {
        return _storeId;
      }
      set {
        __isset.storeId = true;
        this._storeId = value;
      }
    }

    public Elroria.Core.Tracking.DeviceType DeviceId {
      get {
        return _deviceId;
      }
      set {
        __isset.deviceId = true;
        this._deviceId = value;
      }
    }

    public Elroria.Core.Tracking.ConnectionType ConnectionType {
      get {
        return _connectionType;
      }
      set {
        __isset.connectionType = true;
        this._connectionType = value;
      }
    }

    public int PartnerId { get; set; }

    public int Creative { get; set; }

    /// <summary>
    /// Assigning null still sets __isset.placement. Write and ToString also require a non-null
    /// value, so a null Placement is left out of their output.
    /// </summary>
    public string Placement {
      get {
        return _placement;
      }
      set {
        __isset.placement = true;
        this._placement = value;
      }
    }

    public string Keyword {
      get {
        return _keyword;
      }
      set {
        __isset.keyword = true;
        this._keyword = value;
      }
    }

    public string GoogleNetwork {
      get {
        return _googleNetwork;
      }
      set {
        __isset.googleNetwork = true;
        this._googleNetwork = value;
      }
    }

    public int Lp { get; set; }

    public string Cid { get; set; }

    public string Tid { get; set; }

    public int Camp {
      get {
        return _camp;
      }
      set {
        __isset.camp = true;
        this._camp = value;
      }
    }

    public int Adgr {
      get {
        return _adgr;
      }
      set {
        __isset.adgr = true;
        this._adgr = value;
      }
    }

    public int Aid {
      get {
        return _aid;
      }
      set {
        __isset.aid = true;
        this._aid = value;
      }
    }

    public string Matchtype {
      get {
        return _matchtype;
      }
      set {
        __isset.matchtype = true;
        this._matchtype = value;
      }
    }

    /// <summary>
    /// Presence state shared by the optional property setters, Write and ToString. Because it is a
    /// public mutable field, any code holding an instance can also change these flags directly.
    /// </summary>
    public Connection.Isset __isset;
    /// <summary>
    /// Reads field headers until a Stop marker and dispatches on the field ID. A value is accepted
    /// only when its wire type matches the expected one; a mismatched type or an unknown ID is
    /// passed to TProtocolUtil.Skip so the stream stays aligned. Only values present in the input
    /// are assigned, so values and optional flags already set on a reused instance are left as they
    /// were.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These local flags track which of the twenty required values arrived during this call. They
      // are checked after the struct ends, since required values have no lasting presence state in
      // __isset.
      bool isset_eventId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_playerId = false;
      bool isset_date = false;
      bool isset_lang = false;
      bool isset_conTime = false;
      bool isset_roundTime = false;
      bool isset_downloadrate = false;
      bool isset_bluebox = false;
      bool isset_delay = false;
      bool isset_clientTimeZone = false;
      bool isset_accountHash = false;
      bool isset_referrer = false;
      bool isset_partnerId = false;
      bool isset_creative = false;
      bool isset_lp = false;
      bool isset_cid = false;
      bool isset_tid = false;
      TField field;
      iprot.ReadStructBegin();
      while (true) {
        field = iprot.ReadFieldBegin();
        // A Stop-typed header marks the end of the struct's fields. It is tested before the switch
        // because it carries no value to read.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID) {
          case 1:
            // Both the ID and the type must match. For example, field 1 arriving as a String is
            // skipped and leaves isset_eventId false, so Read throws at the end unless a later
            // field 1 of type I32 follows.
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
              // Optional values are assigned through the property setter, which sets
              // __isset.zoneId, instead of a local flag; their absence is not treated as an error.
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
              Lang = iprot.ReadString();
              isset_lang = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              ConTime = iprot.ReadString();
              isset_conTime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              RoundTime = iprot.ReadString();
              isset_roundTime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Downloadrate = iprot.ReadI32();
              isset_downloadrate = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Bluebox = iprot.ReadI32();
              isset_bluebox = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              Delay = iprot.ReadI32();
              isset_delay = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              ClientTimeZone = iprot.ReadI32();
              isset_clientTimeZone = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              AccountHash = iprot.ReadString();
              isset_accountHash = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              Referrer = iprot.ReadString();
              isset_referrer = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              // Setting StoreId through the property marks __isset.storeId, so a value read here
              // is written back out by Write.
              StoreId = (Elroria.Core.Tracking.StoreType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              DeviceId = (Elroria.Core.Tracking.DeviceType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              ConnectionType = (Elroria.Core.Tracking.ConnectionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              PartnerId = iprot.ReadI32();
              isset_partnerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              Creative = iprot.ReadI32();
              isset_creative = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.String) {
              // A string read here marks __isset.placement. Write emits it again as long as it is
              // still non-null.
              Placement = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.String) {
              Keyword = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.String) {
              GoogleNetwork = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              Lp = iprot.ReadI32();
              isset_lp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.String) {
              Cid = iprot.ReadString();
              isset_cid = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.String) {
              Tid = iprot.ReadString();
              isset_tid = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.I32) {
              Camp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              Adgr = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.I32) {
              Aid = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.String) {
              Matchtype = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 31 are skipped whole, so input that carries extra fields still
          // parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // These checks run only after ReadStructEnd, so a missing value is reported after every
      // present field has already been assigned to this instance. For example, input lacking field
      // 26 leaves all other values set and then throws INVALID_DATA. The exception does not say
      // which field was missing.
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
      if (!isset_lang)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_conTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_roundTime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_downloadrate)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_bluebox)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_delay)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_clientTimeZone)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_accountHash)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_referrer)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_partnerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_creative)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_cid)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_tid)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ascending ID order from 1 to 31 and ends with the Stop marker that Read's
    /// loop waits for. Required values are written without any check, so an instance built with the
    /// parameterless constructor writes EventId 2, and zero or null for the other required values.
    /// A null required string is passed as-is to WriteString.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Connection");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every header. Name, Type and ID are all set again before
      // each WriteFieldBegin, so nothing carries over from the previous field.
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
      // Optional integers are emitted only when their flag is set, so an unassigned ZoneId is
      // omitted rather than written as 0.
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
      field.Name = "lang";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Lang);
      oprot.WriteFieldEnd();
      field.Name = "conTime";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ConTime);
      oprot.WriteFieldEnd();
      field.Name = "roundTime";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(RoundTime);
      oprot.WriteFieldEnd();
      field.Name = "downloadrate";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Downloadrate);
      oprot.WriteFieldEnd();
      field.Name = "bluebox";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Bluebox);
      oprot.WriteFieldEnd();
      field.Name = "delay";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Delay);
      oprot.WriteFieldEnd();
      field.Name = "clientTimeZone";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ClientTimeZone);
      oprot.WriteFieldEnd();
      field.Name = "accountHash";
      field.Type = TType.String;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AccountHash);
      oprot.WriteFieldEnd();
      field.Name = "referrer";
      field.Type = TType.String;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Referrer);
      oprot.WriteFieldEnd();
      // Enum values are written as their underlying integer through a cast, which matches the I32
      // cast Read applies when reading them back.
      if (__isset.storeId) {
        field.Name = "storeId";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StoreId);
        oprot.WriteFieldEnd();
      }
      if (__isset.deviceId) {
        field.Name = "deviceId";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DeviceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.connectionType) {
        field.Name = "connectionType";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ConnectionType);
        oprot.WriteFieldEnd();
      }
      field.Name = "partnerId";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PartnerId);
      oprot.WriteFieldEnd();
      field.Name = "creative";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Creative);
      oprot.WriteFieldEnd();
      // Optional strings need both a set flag and a non-null value. For example, Placement = null
      // sets the flag, yet the field is still skipped here.
      if (Placement != null && __isset.placement) {
        field.Name = "placement";
        field.Type = TType.String;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Placement);
        oprot.WriteFieldEnd();
      }
      if (Keyword != null && __isset.keyword) {
        field.Name = "keyword";
        field.Type = TType.String;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Keyword);
        oprot.WriteFieldEnd();
      }
      if (GoogleNetwork != null && __isset.googleNetwork) {
        field.Name = "googleNetwork";
        field.Type = TType.String;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleNetwork);
        oprot.WriteFieldEnd();
      }
      // Lp, Cid and Tid are required and written unconditionally, even though they follow optional
      // fields in ID order.
      field.Name = "lp";
      field.Type = TType.I32;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Lp);
      oprot.WriteFieldEnd();
      field.Name = "cid";
      field.Type = TType.String;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Cid);
      oprot.WriteFieldEnd();
      field.Name = "tid";
      field.Type = TType.String;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Tid);
      oprot.WriteFieldEnd();
      // Camp, Adgr and Aid are optional integers. An explicitly assigned 0 is written; an
      // unassigned value is not.
      if (__isset.camp) {
        field.Name = "camp";
        field.Type = TType.I32;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Camp);
        oprot.WriteFieldEnd();
      }
      if (__isset.adgr) {
        field.Name = "adgr";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Adgr);
        oprot.WriteFieldEnd();
      }
      if (__isset.aid) {
        field.Name = "aid";
        field.Type = TType.I32;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Aid);
        oprot.WriteFieldEnd();
      }
      if (Matchtype != null && __isset.matchtype) {
        field.Name = "matchtype";
        field.Type = TType.String;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Matchtype);
        oprot.WriteFieldEnd();
      }
      // Read relies on this Stop marker to leave its loop. Without it, a reader would keep
      // consuming headers past the end of this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a readable summary in the same field order and with the same presence conditions as
    /// Write, so optional values that Write would omit are missing here too.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Connection(");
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
      __sb.Append(", Lang: ");
      // StringBuilder.Append with a null string appends nothing, so a null Lang shows only its
      // label with an empty value; the other required strings behave the same way.
      __sb.Append(Lang);
      __sb.Append(", ConTime: ");
      __sb.Append(ConTime);
      __sb.Append(", RoundTime: ");
      __sb.Append(RoundTime);
      __sb.Append(", Downloadrate: ");
      __sb.Append(Downloadrate);
      __sb.Append(", Bluebox: ");
      __sb.Append(Bluebox);
      __sb.Append(", Delay: ");
      __sb.Append(Delay);
      __sb.Append(", ClientTimeZone: ");
      __sb.Append(ClientTimeZone);
      __sb.Append(", AccountHash: ");
      __sb.Append(AccountHash);
      __sb.Append(", Referrer: ");
      __sb.Append(Referrer);
      if (__isset.storeId) {
        __sb.Append(", StoreId: ");
        // Appending an enum uses its ToString, which gives the member name for a defined value and
        // the plain number otherwise.
        __sb.Append(StoreId);
      }
      if (__isset.deviceId) {
        __sb.Append(", DeviceId: ");
        __sb.Append(DeviceId);
      }
      if (__isset.connectionType) {
        __sb.Append(", ConnectionType: ");
        __sb.Append(ConnectionType);
      }
      __sb.Append(", PartnerId: ");
      __sb.Append(PartnerId);
      __sb.Append(", Creative: ");
      __sb.Append(Creative);
      // Uses the same non-null-and-flag test as Write. A Placement assigned null therefore
      // produces no label here at all, whereas a null required string still prints its label.
      if (Placement != null && __isset.placement) {
        __sb.Append(", Placement: ");
        __sb.Append(Placement);
      }
      if (Keyword != null && __isset.keyword) {
        __sb.Append(", Keyword: ");
        __sb.Append(Keyword);
      }
      if (GoogleNetwork != null && __isset.googleNetwork) {
        __sb.Append(", GoogleNetwork: ");
        __sb.Append(GoogleNetwork);
      }
      __sb.Append(", Lp: ");
      __sb.Append(Lp);
      __sb.Append(", Cid: ");
      __sb.Append(Cid);
      __sb.Append(", Tid: ");
      __sb.Append(Tid);
      if (__isset.camp) {
        __sb.Append(", Camp: ");
        __sb.Append(Camp);
      }
      if (__isset.adgr) {
        __sb.Append(", Adgr: ");
        __sb.Append(Adgr);
      }
      if (__isset.aid) {
        __sb.Append(", Aid: ");
        __sb.Append(Aid);
      }
      if (Matchtype != null && __isset.matchtype) {
        __sb.Append(", Matchtype: ");
        __sb.Append(Matchtype);
      }
      // The closing parenthesis ends the summary. Any optional value whose flag was never set
      // leaves no trace in the text.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
