/*
 * Holds one impression record and converts it to and from a Thrift protocol stream. Twelve values,
 * with IDs 1–4, 6–12 and 14, are required: Write sends them unconditionally and Read throws if any
 * is missing. Ten optional values sit behind setters that raise a flag in __isset. Write and
 * ToString include an optional value only when its flag is raised; the seven string ones must also
 * be non-null. Read assigns optional fields through those setters, so whatever it decodes comes
 * back flagged and is sent again by the next Write.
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
  /// place.
  /// </summary>
  [Serializable]
  public class Impression : TAbstractBase, TBase
  {
    public int EventId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    /// <summary>
    /// Assigning any number, 0 included, marks the value present. Int optionals here have nothing
    /// but the flag to go on, so 0 cannot stand for absent.
    /// </summary>
    private int _zoneId;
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

    public string Lang { get; set; }

    public int PartnerId { get; set; }

    public int Creative { get; set; }

    public int Lp { get; set; }

    public int Aid { get; set; }

    public string AccountHash { get; set; }

    /// <summary>
    /// The setter raises the flag even for a null assignment. Write still omits the field, because
    /// it also demands a non-null value. After Referrer = null, __isset.referrer is true but
    /// nothing is sent.
    /// </summary>
    private string _referrer;
    public string Referrer
    {
      get
      {
        return _referrer;
      }
      set
      {
        __isset.referrer = true;
        this._referrer = value;
      }
    }

    /// <summary>
    /// Required, yet its ID 14 falls after the optional Referrer at 13, so required and optional
    /// IDs interleave. Write follows ID order, not the required/optional grouping.
    /// </summary>
    public int IpLong { get; set; }

    private string _placement;
    public string Placement
    {
      get
      {
        return _placement;
      }
      set
      {
        __isset.placement = true;
        this._placement = value;
      }
    }

    private string _keyword;
    public string Keyword
    {
      get
      {
        return _keyword;
      }
      set
      {
        __isset.keyword = true;
        this._keyword = value;
      }
    }

    private string _network;
    public string Network
    {
      get
      {
        return _network;
      }
      set
      {
        __isset.network = true;
        this._network = value;
      }
    }

    private string _cid;
    public string Cid
    {
      get
      {
        return _cid;
      }
      set
      {
        __isset.cid = true;
        this._cid = value;
      }
    }

    private string _tid;
    public string Tid
    {
      get
      {
        return _tid;
      }
      set
      {
        __isset.tid = true;
        this._tid = value;
      }
    }

    /// <summary>
    /// Like ZoneId and Adgr, this int optional depends on the flag alone, with no null test to fall
    /// back on.
    /// </summary>
    private int _camp;
    public int Camp
    {
      get
      {
        return _camp;
      }
      set
      {
        __isset.camp = true;
        this._camp = value;
      }
    }

    private int _adgr;
    public int Adgr
    {
      get
      {
        return _adgr;
      }
      set
      {
        __isset.adgr = true;
        this._adgr = value;
      }
    }

    private string _matchtype;
    public string Matchtype
    {
      get
      {
        return _matchtype;
      }
      set
      {
        __isset.matchtype = true;
        this._matchtype = value;
      }
    }

    /// <summary>
    /// One flag per optional value; Read checks required values with locals instead. No method in
    /// this class lowers a flag. To drop a set value from the next Write, reset its flag here
    /// directly, or assign null to a string optional.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset
    {
      public bool zoneId;
      public bool referrer;
      public bool placement;
      public bool keyword;
      public bool network;
      public bool cid;
      public bool tid;
      public bool camp;
      public bool adgr;
      public bool matchtype;
    }

    /// <summary>
    /// Sets EventId to 8 and leaves the rest at type defaults with no optional flag raised. Lang
    /// and AccountHash therefore start null until assigned.
    /// </summary>
    public Impression() {
      this.EventId = 8;
    }

    /// <summary>
    /// Runs the parameterless constructor first, so the eventId argument replaces the default 8.
    /// Only the twelve required values are parameters; the ten optional ones must be assigned
    /// afterward to be sent.
    /// </summary>
    public Impression(int eventId, int gameId, int networkId, int instanceId, int date, string lang, int partnerId, int creative, int lp, int aid, string accountHash, int ipLong) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.Date = date;
      this.Lang = lang;
      this.PartnerId = partnerId;
      this.Creative = creative;
      this.Lp = lp;
      this.Aid = aid;
      this.AccountHash = accountHash;
      this.IpLong = ipLong;
    }

    /// <summary>
    /// Matches incoming fields by numeric ID, in any arrival order, and overwrites on a repeated
    /// ID. A field with an unknown ID or an unexpected wire type is skipped, not rejected. Flags
    /// raised by earlier assignments are never cleared, so decoding into a reused instance can
    /// leave an optional value flagged even when the new stream lacks it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These locals cover the twelve required fields only and feed the completeness checks after
      // the loop.
      bool isset_eventId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_date = false;
      bool isset_lang = false;
      bool isset_partnerId = false;
      bool isset_creative = false;
      bool isset_lp = false;
      bool isset_aid = false;
      bool isset_accountHash = false;
      bool isset_ipLong = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // A Stop marker is the only way out of this loop.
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
              // Assigning through the property raises __isset.zoneId, so a decoded zone keeps its
              // presence for the next Write.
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
            // Lang is required. A field 7 of any type other than String is skipped here and later
            // makes the isset_lang check throw.
            if (field.Type == TType.String) {
              Lang = iprot.ReadString();
              isset_lang = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              PartnerId = iprot.ReadI32();
              isset_partnerId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Creative = iprot.ReadI32();
              isset_creative = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Lp = iprot.ReadI32();
              isset_lp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Aid = iprot.ReadI32();
              isset_aid = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              AccountHash = iprot.ReadString();
              isset_accountHash = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              // Going through the setter raises __isset.referrer. Whether the value is sent again
              // still depends on it being non-null.
              Referrer = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              IpLong = iprot.ReadI32();
              isset_ipLong = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              Placement = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              Keyword = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              Network = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              Cid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              Tid = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              Camp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              Adgr = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.String) {
              Matchtype = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as 23, are skipped so that extra fields do not abort the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The checks run only after the struct is fully consumed, and the first missing field in
      // this order throws. Values read before that stay assigned on the instance. Example: a
      // stream lacking field 12 passes the first ten checks, then throws INVALID_DATA at
      // isset_accountHash.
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
      if (!isset_partnerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_creative)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_aid)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_accountHash)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_ipLong)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Sends required fields unconditionally in ascending ID order. Optional ones go out only when
    /// flagged and, for strings, non-null. One TField object is reused for each field, and a Stop
    /// marker closes the struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Impression");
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
      field.Name = "lang";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Lang);
      oprot.WriteFieldEnd();
      field.Name = "partnerId";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(PartnerId);
      oprot.WriteFieldEnd();
      field.Name = "creative";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Creative);
      oprot.WriteFieldEnd();
      field.Name = "lp";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Lp);
      oprot.WriteFieldEnd();
      field.Name = "aid";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Aid);
      oprot.WriteFieldEnd();
      field.Name = "accountHash";
      field.Type = TType.String;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AccountHash);
      oprot.WriteFieldEnd();
      // Both tests are needed, because a null assignment also raises the flag and the flag alone
      // would let a null through.
      if (Referrer != null && __isset.referrer) {
        field.Name = "referrer";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Referrer);
        oprot.WriteFieldEnd();
      }
      field.Name = "ipLong";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(IpLong);
      oprot.WriteFieldEnd();
      if (Placement != null && __isset.placement) {
        field.Name = "placement";
        field.Type = TType.String;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Placement);
        oprot.WriteFieldEnd();
      }
      if (Keyword != null && __isset.keyword) {
        field.Name = "keyword";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Keyword);
        oprot.WriteFieldEnd();
      }
      if (Network != null && __isset.network) {
        field.Name = "network";
        field.Type = TType.String;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Network);
        oprot.WriteFieldEnd();
      }
      if (Cid != null && __isset.cid) {
        field.Name = "cid";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Cid);
        oprot.WriteFieldEnd();
      }
      if (Tid != null && __isset.tid) {
        field.Name = "tid";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Tid);
        oprot.WriteFieldEnd();
      }
      // Only the flag is tested, so a Camp explicitly set to 0 is still sent.
      if (__isset.camp) {
        field.Name = "camp";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Camp);
        oprot.WriteFieldEnd();
      }
      if (__isset.adgr) {
        field.Name = "adgr";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Adgr);
        oprot.WriteFieldEnd();
      }
      if (Matchtype != null && __isset.matchtype) {
        field.Name = "matchtype";
        field.Type = TType.String;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Matchtype);
        oprot.WriteFieldEnd();
      }
      // Read's loop stops only at this marker, so it is what tells a reader the struct has ended.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Uses the same conditions as Write, so the text lists exactly the optional values Write would
    /// send, in the same order.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("Impression(");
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
      __sb.Append(", PartnerId: ");
      __sb.Append(PartnerId);
      __sb.Append(", Creative: ");
      __sb.Append(Creative);
      __sb.Append(", Lp: ");
      __sb.Append(Lp);
      __sb.Append(", Aid: ");
      __sb.Append(Aid);
      __sb.Append(", AccountHash: ");
      __sb.Append(AccountHash);
      // A Referrer that is flagged but null is left out of the text, matching Write.
      if (Referrer != null && __isset.referrer) {
        __sb.Append(", Referrer: ");
        __sb.Append(Referrer);
      }
      __sb.Append(", IpLong: ");
      __sb.Append(IpLong);
      if (Placement != null && __isset.placement) {
        __sb.Append(", Placement: ");
        __sb.Append(Placement);
      }
      if (Keyword != null && __isset.keyword) {
        __sb.Append(", Keyword: ");
        __sb.Append(Keyword);
      }
      if (Network != null && __isset.network) {
        __sb.Append(", Network: ");
        __sb.Append(Network);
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
      if (Matchtype != null && __isset.matchtype) {
        __sb.Append(", Matchtype: ");
        __sb.Append(Matchtype);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
