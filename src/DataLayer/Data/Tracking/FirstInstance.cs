/*
 * Holds one tracking event record and converts it to and from a Thrift protocol stream, with a
 * readable text form for logging. Sixteen auto-properties (EventId through BuildVersion, plus
 * TestId, AccountHash, CaseId and DeleteUserFunnel) are required: Write always emits them and Read
 * throws unless each arrives with its expected wire type. The other twenty-one properties are
 * optional, and their setters raise a matching flag in the public __isset struct. Write and
 * ToString include an optional value only when its flag is set, and for strings only when the
 * value is also non-null. Read assigns through those same setters, so a write-then-read round trip
 * keeps track of which optional values were present.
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
  /// Read and Write are the two halves of the Thrift encoding and must agree on every field ID and
  /// wire type. Changing an ID or type in one method without the other breaks round trips. The
  /// Serializable attribute lets .NET serialization carry the private backing fields and the
  /// __isset flags as well.
  /// </summary>
  [Serializable]
  public class FirstInstance : TAbstractBase, TBase {
    /// <summary>
    /// Only optional values have explicit backing fields, so their setters can record presence in
    /// __isset. Required values are plain auto-properties with no presence tracking, so their
    /// defaults (0 or null) are indistinguishable from assigned values.
    /// </summary>
    private int _zoneId;
    private string _referrer;
    private int _partnerId;
    private int _creative;
    private string _placement;
    private string _keyword;
    private string _googleNetwork;
    private int _lp;
    private string _cid;
    private string _tid;
    private int _camp;
    private int _adgr;
    private int _aid;
    private string _matchtype;
    private string _sessionId;
    private string _websiteId;
    /// <summary>
    /// These three fields are enum-typed but travel on the wire as I32. Read converts with a cast
    /// and Write converts back with a cast to int.
    /// </summary>
    private DeviceType _deviceId;
    private StoreType _storeId;
    private ConnectionType _connectionType;
    private string _gamestate;
    private string _previousGameState;
    
    /// <summary>
    /// Holds one flag per optional field, all false in a new instance. Only the property setters
    /// raise them, and no code here lowers them. Once a value has been assigned, even null or 0,
    /// its flag stays true until a caller clears it directly.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool zoneId;
      public bool referrer;
      public bool partnerId;
      public bool creative;
      public bool placement;
      public bool keyword;
      public bool googleNetwork;
      public bool lp;
      public bool cid;
      public bool tid;
      public bool camp;
      public bool adgr;
      public bool aid;
      public bool matchtype;
      public bool sessionId;
      public bool websiteId;
      public bool deviceId;
      public bool storeId;
      public bool connectionType;
      public bool gamestate;
      public bool previousGameState;
    }

    /// <summary>
    /// Presets EventId to 4, so an instance built this way and written unchanged carries 4 in field
    /// 1. Read overwrites it whenever field 1 arrives with type I32.
    /// </summary>
    public FirstInstance() {
      this.EventId = 4;

    }

    /// <summary>
    /// Chaining to this() first sets EventId to 4, and the eventId argument then replaces it. Only
    /// the sixteen required values are assigned, so every optional flag starts false and Write
    /// omits all optional fields until their setters are used.
    /// </summary>
    public FirstInstance(int eventId, int gameId, int networkId, int instanceId, int playerId, int date, string lang, int tutLength, int sessionLength, int registered, int clp, int buildVersion, int testId, string accountHash, int caseId, int deleteUserFunnel) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.PlayerId = playerId;
      this.Date = date;
      this.Lang = lang;
      this.TutLength = tutLength;
      this.SessionLength = sessionLength;
      this.Registered = registered;
      this.Clp = clp;
      this.BuildVersion = buildVersion;
      this.TestId = testId;
      this.AccountHash = accountHash;
      this.CaseId = caseId;
      this.DeleteUserFunnel = deleteUserFunnel;
    }

    public int EventId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    /// <summary>
    /// The setter marks presence before storing. Reading ZoneId while unset returns the int default
    /// 0, so callers must check __isset.zoneId to tell "absent" from "zero".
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

    public int TutLength { get; set; }

    public int SessionLength { get; set; }

    public int Registered { get; set; }

    public int Clp { get; set; }

    public int BuildVersion { get; set; }

    /// <summary>
    /// The flag is raised even when the value is null. Write and ToString add their own null test
    /// for optional strings, so setting Referrer = null still leaves the field out of the output.
    /// </summary>
    public string Referrer {
      get {
        return _referrer;
      }
      set {
        __isset.referrer = true;
        this._referrer = value;
      }
    }

    /// <summary>
    /// Setting PartnerId to 0 raises the flag, so Write then emits field 15 with value 0 rather
    /// than omitting it.
    /// </summary>
    public int PartnerId {
      get {
        return _partnerId;
      }
      set {
        __isset.partnerId = true;
        this._partnerId = value;
      }
    }

    public int Creative {
      get {
        return _creative;
      }
      set {
        __isset.creative = true;
        this._creative = value;
      }
    }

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

    public int Lp {
      get {
        return _lp;
      }
      set {
        __isset.lp = true;
        this._lp = value;
      }
    }

    public string Cid {
      get {
        return _cid;
      }
      set {
        __isset.cid = true;
        this._cid = value;
      }
    }

    public string Tid {
      get {
        return _tid;
      }
      set {
        __isset.tid = true;
        this._tid = value;
      }
    }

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

    public string SessionId {
      get {
        return _sessionId;
      }
      set {
        __isset.sessionId = true;
        this._sessionId = value;
      }
    }

    public string WebsiteId {
      get {
        return _websiteId;
      }
      set {
        __isset.websiteId = true;
        this._websiteId = value;
      }
    }

    /// <summary>
    /// The enum value is stored unchecked. A value produced by Read's cast may be a number with no
    /// named member in DeviceType.
    /// </summary>
    public DeviceType DeviceId {
      get {
        return _deviceId;
      }
      set {
        __isset.deviceId = true;
        this._deviceId = value;
      }
    }

    public StoreType StoreId {
      get {
        return _storeId;
      }
      set {
        __isset.storeId = true;
        this._storeId = value;
      }
    }

    public ConnectionType ConnectionType {
      get {
        return _connectionType;
      }
      set {
        __isset.connectionType = true;
        this._connectionType = value;
      }
    }

    public string Gamestate {
      get {
        return _gamestate;
      }
      set {
        __isset.gamestate = true;
        this._gamestate = value;
      }
    }

    public string PreviousGameState {
      get {
        return _previousGameState;
      }
      set {
        __isset.previousGameState = true;
        this._previousGameState = value;
      }
    }

    /// <summary>
    /// TestId, AccountHash, CaseId and DeleteUserFunnel are required values with wire IDs 34–37.
    /// Write emits them after the optional IDs 5–33, because it orders output by the hard-coded
    /// IDs, not by declaration order.
    /// </summary>
    public int TestId { get; set; }

    public string AccountHash { get; set; }

    public int CaseId { get; set; }

    public int DeleteUserFunnel { get; set; }

    /// <summary>
    /// A public field rather than a property, so callers can set or clear flags in place on this
    /// instance. Clearing a flag makes Write and ToString skip that value while the backing field
    /// still holds it.
    /// </summary>
    public Isset __isset;

    

    /// <summary>
    /// Loops over field headers until a Stop header, dispatching on field ID, and accepts a field
    /// only when its wire type matches the one expected for that ID. After the struct is consumed
    /// it throws INVALID_DATA if any required field was missing. Existing values and __isset flags
    /// are never reset, so reading into a reused instance keeps any optional value that the new
    /// stream does not contain.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These locals track required fields for this call only. Optional fields record presence
      // through their property setters into __isset instead.
      bool isset_eventId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_playerId = false;
      bool isset_date = false;
      bool isset_lang = false;
      bool isset_tutLength = false;
      bool isset_sessionLength = false;
      bool isset_registered = false;
      bool isset_clp = false;
      bool isset_buildVersion = false;
      bool isset_testId = false;
      bool isset_accountHash = false;
      bool isset_caseId = false;
      bool isset_deleteUserFunnel = false;
      TField field;
      // Must be paired with the ReadStructEnd after the loop so the protocol's nesting state stays
      // balanced.
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop header carries no ID or value, so the loop ends before the switch looks at
        // field.ID.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // Every case follows the same rule: on a type mismatch the value is skipped, not
          // converted. For example, field 1 sent as String is consumed by Skip, isset_eventId
          // stays false, and the checks after the loop throw.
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
          // ZoneId has no local flag. Assigning through the property raises __isset.zoneId, so a
          // ZoneId read here is written back out by Write.
          case 5:
            if (field.Type == TType.I32) {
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
          // Lang is the first required string. It must arrive as TType.String, otherwise
          // isset_lang stays false.
          case 8:
            if (field.Type == TType.String) {
              Lang = iprot.ReadString();
              isset_lang = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              TutLength = iprot.ReadI32();
              isset_tutLength = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              SessionLength = iprot.ReadI32();
              isset_sessionLength = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Registered = iprot.ReadI32();
              isset_registered = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Clp = iprot.ReadI32();
              isset_clp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              BuildVersion = iprot.ReadI32();
              isset_buildVersion = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // From ID 14 through 33 all fields are optional. None of them sets a local flag, so
          // their absence never causes Read to fail.
          case 14:
            if (field.Type == TType.String) {
              Referrer = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              PartnerId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              Creative = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              Placement = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              Keyword = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              GoogleNetwork = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              Lp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.String) {
              Cid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.String) {
              Tid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              Camp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              Adgr = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              Aid = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.String) {
              Matchtype = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.String) {
              SessionId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.String) {
              WebsiteId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // The int read from the wire is cast directly to the enum. The cast does not check that
          // the number matches a declared member, so any I32 value is stored.
          case 29:
            if (field.Type == TType.I32) {
              DeviceId = (DeviceType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.I32) {
              StoreId = (StoreType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.I32) {
              ConnectionType = (ConnectionType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.String) {
              Gamestate = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.String) {
              PreviousGameState = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs 34–37 are required again. Each records its local flag so the final checks can
          // confirm it arrived.
          case 34:
            if (field.Type == TType.I32) {
              TestId = iprot.ReadI32();
              isset_testId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.String) {
              AccountHash = iprot.ReadString();
              isset_accountHash = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.I32) {
              CaseId = iprot.ReadI32();
              isset_caseId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.I32) {
              DeleteUserFunnel = iprot.ReadI32();
              isset_deleteUserFunnel = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed whole by Skip, which also steps over nested containers. A
          // stream carrying extra field IDs can therefore still be read, and the extra data is
          // discarded.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, to close the field that ReadFieldBegin
        // opened.
        iprot.ReadFieldEnd();
      }
      // The required checks run only after the whole struct has been consumed, so the stream sits
      // past this struct even when an exception follows.
      iprot.ReadStructEnd();
      // The checks run in ID order, and the first missing required field throws. The exception
      // carries only INVALID_DATA, not which field was missing, and any values already assigned
      // during the loop remain on the instance.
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
      if (!isset_tutLength)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sessionLength)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_registered)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_clp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_buildVersion)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_testId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_accountHash)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_caseId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_deleteUserFunnel)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ascending ID order, 1 through 37, then a Stop marker. Required values are
    /// always written; optional values are written only under the same conditions ToString uses.
    /// Read does not depend on this order, because it dispatches by ID.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("FirstInstance");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field. Its Name, Type and ID are overwritten just
      // before each WriteFieldBegin, so each call receives the values current at that moment.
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
      // An optional int is gated only on its flag, not on its value. An explicitly set ZoneId of 0
      // is written, while an unset one is left out entirely.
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
      field.Name = "tutLength";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TutLength);
      oprot.WriteFieldEnd();
      field.Name = "sessionLength";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(SessionLength);
      oprot.WriteFieldEnd();
      field.Name = "registered";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Registered);
      oprot.WriteFieldEnd();
      field.Name = "clp";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Clp);
      oprot.WriteFieldEnd();
      field.Name = "buildVersion";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(BuildVersion);
      oprot.WriteFieldEnd();
      // An optional string needs both a non-null value and a raised flag. With Referrer = null the
      // field is skipped, and a reader then leaves its own Referrer and flag untouched.
      if (Referrer != null && __isset.referrer) {
        field.Name = "referrer";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Referrer);
        oprot.WriteFieldEnd();
      }
      // Optional ints 15, 16, 20 and 23–25 use only the flag test, like ZoneId.
      if (__isset.partnerId) {
        field.Name = "partnerId";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PartnerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.creative) {
        field.Name = "creative";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Creative);
        oprot.WriteFieldEnd();
      }
      if (Placement != null && __isset.placement) {
        field.Name = "placement";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Placement);
        oprot.WriteFieldEnd();
      }
      if (Keyword != null && __isset.keyword) {
        field.Name = "keyword";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Keyword);
        oprot.WriteFieldEnd();
      }
      if (GoogleNetwork != null && __isset.googleNetwork) {
        field.Name = "googleNetwork";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleNetwork);
        oprot.WriteFieldEnd();
      }
      if (__isset.lp) {
        field.Name = "lp";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Lp);
        oprot.WriteFieldEnd();
      }
      if (Cid != null && __isset.cid) {
        field.Name = "cid";
        field.Type = TType.String;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Cid);
        oprot.WriteFieldEnd();
      }
      if (Tid != null && __isset.tid) {
        field.Name = "tid";
        field.Type = TType.String;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Tid);
        oprot.WriteFieldEnd();
      }
      if (__isset.camp) {
        field.Name = "camp";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Camp);
        oprot.WriteFieldEnd();
      }
      if (__isset.adgr) {
        field.Name = "adgr";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Adgr);
        oprot.WriteFieldEnd();
      }
      if (__isset.aid) {
        field.Name = "aid";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Aid);
        oprot.WriteFieldEnd();
      }
      if (Matchtype != null && __isset.matchtype) {
        field.Name = "matchtype";
        field.Type = TType.String;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Matchtype);
        oprot.WriteFieldEnd();
      }
      if (SessionId != null && __isset.sessionId) {
        field.Name = "sessionId";
        field.Type = TType.String;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SessionId);
        oprot.WriteFieldEnd();
      }
      if (WebsiteId != null && __isset.websiteId) {
        field.Name = "websiteId";
        field.Type = TType.String;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WebsiteId);
        oprot.WriteFieldEnd();
      }
      // The enum is written as its underlying int. Read's matching cast turns that number back
      // into the same enum value.
      if (__isset.deviceId) {
        field.Name = "deviceId";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)DeviceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.storeId) {
        field.Name = "storeId";
        field.Type = TType.I32;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StoreId);
        oprot.WriteFieldEnd();
      }
      if (__isset.connectionType) {
        field.Name = "connectionType";
        field.Type = TType.I32;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ConnectionType);
        oprot.WriteFieldEnd();
      }
      // Gamestate and PreviousGameState follow the optional-string rule: both the non-null value
      // and the flag are required.
      if (Gamestate != null && __isset.gamestate) {
        field.Name = "gamestate";
        field.Type = TType.String;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Gamestate);
        oprot.WriteFieldEnd();
      }
      if (PreviousGameState != null && __isset.previousGameState) {
        field.Name = "previousGameState";
        field.Type = TType.String;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PreviousGameState);
        oprot.WriteFieldEnd();
      }
      // The four trailing required fields are written unconditionally. A reader of this output
      // therefore always finds IDs 34–37 and passes its required checks for them.
      field.Name = "testId";
      field.Type = TType.I32;
      field.ID = 34;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(TestId);
      oprot.WriteFieldEnd();
      field.Name = "accountHash";
      field.Type = TType.String;
      field.ID = 35;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AccountHash);
      oprot.WriteFieldEnd();
      field.Name = "caseId";
      field.Type = TType.I32;
      field.ID = 36;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(CaseId);
      oprot.WriteFieldEnd();
      field.Name = "deleteUserFunnel";
      field.Type = TType.I32;
      field.ID = 37;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(DeleteUserFunnel);
      oprot.WriteFieldEnd();
      // The Stop marker is what ends the reading loop in Read. Without it a reader would read past
      // the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line summary in the same order as Write, and applies the same inclusion rules
    /// for optional values. The text mirrors what Write would send.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("FirstInstance(");
      __sb.Append(", EventId: ");
      __sb.Append(EventId);
      __sb.Append(", GameId: ");
      __sb.Append(GameId);
      __sb.Append(", NetworkId: ");
      __sb.Append(NetworkId);
      __sb.Append(", InstanceId: ");
      __sb.Append(InstanceId);
      // Optional entries appear only when their flag is set, so an unset ZoneId is missing from
      // the text rather than shown as 0.
      if (__isset.zoneId) {
        __sb.Append(", ZoneId: ");
        __sb.Append(ZoneId);
      }
      __sb.Append(", PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(", Date: ");
      __sb.Append(Date);
      __sb.Append(", Lang: ");
      __sb.Append(Lang);
      __sb.Append(", TutLength: ");
      __sb.Append(TutLength);
      __sb.Append(", SessionLength: ");
      __sb.Append(SessionLength);
      __sb.Append(", Registered: ");
      __sb.Append(Registered);
      __sb.Append(", Clp: ");
      __sb.Append(Clp);
      __sb.Append(", BuildVersion: ");
      __sb.Append(BuildVersion);
      // The null test keeps an optional string out of the text when its flag was raised by
      // assigning null.
      if (Referrer != null && __isset.referrer) {
        __sb.Append(", Referrer: ");
        __sb.Append(Referrer);
      }
      if (__isset.partnerId) {
        __sb.Append(", PartnerId: ");
        __sb.Append(PartnerId);
      }
      if (__isset.creative) {
        __sb.Append(", Creative: ");
        __sb.Append(Creative);
      }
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
      if (__isset.lp) {
        __sb.Append(", Lp: ");
        __sb.Append(Lp);
      }
      if (Cid != null && __isset.cid) {
        __sb.Append(", Cid: ");
        __sb.Append(Cid);
      }
      if (Tid != null && __isset.tid) {
        __sb.Append(", Tid: ");
        __sb.Append(Tid);
      }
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
      if (SessionId != null && __isset.sessionId) {
        __sb.Append(", SessionId: ");
        __sb.Append(SessionId);
      }
      if (WebsiteId != null && __isset.websiteId) {
        __sb.Append(", WebsiteId: ");
        __sb.Append(WebsiteId);
      }
      // StringBuilder.Append receives the enum boxed as an object and uses its ToString. A defined
      // value appears as its member name; an undefined number appears as digits.
      if (__isset.deviceId) {
        __sb.Append(", DeviceId: ");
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
      if (Gamestate != null && __isset.gamestate) {
        __sb.Append(", Gamestate: ");
        __sb.Append(Gamestate);
      }
      if (PreviousGameState != null && __isset.previousGameState) {
        __sb.Append(", PreviousGameState: ");
        __sb.Append(PreviousGameState);
      }
      // Required values are appended without any test. A null AccountHash adds nothing after its
      // label, because StringBuilder.Append ignores a null string.
      __sb.Append(", TestId: ");
      __sb.Append(TestId);
      __sb.Append(", AccountHash: ");
      __sb.Append(AccountHash);
      __sb.Append(", CaseId: ");
      __sb.Append(CaseId);
      __sb.Append(", DeleteUserFunnel: ");
      __sb.Append(DeleteUserFunnel);
      // Closes the parenthesis opened by the "FirstInstance(" prefix, completing the summary
      // returned to the caller.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
