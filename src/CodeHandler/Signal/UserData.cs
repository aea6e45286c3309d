/*
 * Holds one user record of ten required fields and ten optional ones, and moves it to and from a
 * Thrift protocol. Required values are plain properties that Write always emits and Read insists
 * on. Each optional value sits behind a setter that also raises its flag in the nested Isset
 * struct, and Write and ToString include an optional field only when that flag is up (and, for
 * strings, the value is non-null). Read routes optional values through those setters, so presence
 * survives a round trip, and it throws only after the whole struct is consumed. Write closes with
 * a stop marker, which is what ends Read's loop.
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
  /// Required fields are auto-properties with no presence tracking of their own, while optional
  /// fields use private backing fields plus __isset flags; the two groups must stay in step with
  /// the field IDs used in Read and Write.
  /// </summary>
  [Serializable]
  public class UserData : TAbstractBase, TBase
  {
    /// <summary>
    /// Backing fields for the optional values; assigning them directly instead of through the
    /// properties leaves the matching __isset flag false, so Write and ToString would silently
    /// leave the value out.
    /// </summary>
    private string _first_name;
    private string _last_name;
    private string _profile_link;
    private string _gender_name;
    private string _locale_code;
    private string _facebook_age_range;
    /// <summary>
    /// Being an int, this value cannot be null, so a default 0 looks the same as a real 0; only
    /// __isset.utc_offset tells Write whether to emit field 17.
    /// </summary>
    private int _utc_offset;
    private string _birthday;
    private string _email;
    private string _facebook_business_token;

    /// <summary>
    /// Public and mutable: clearing a flag here, e.g. __isset.email = false, drops that field from
    /// Write and ToString without erasing the stored value. A new instance starts with every flag
    /// false.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Starts EventId at 99; a successful Read always replaces it, because field 1 is required and
    /// Read throws if it is absent.
    /// </summary>
    public UserData() {
      this.EventId = 99;
    }

    /// <summary>
    /// Chains to the parameterless constructor first, so EventId is briefly 99 before eventId
    /// overwrites it. Only the ten required values are set here; every optional flag stays false.
    /// Strings are stored as given, with no null check.
    /// </summary>
    public UserData(int eventId, int zoneId, int gameId, int networkId, int instanceId, int playerId, int timestamp, string facebook_id, string full_name, int is_account_verified) : this() {
      this.EventId = eventId;
      this.ZoneId = zoneId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.PlayerId = playerId;
      this.Timestamp = timestamp;
      this.Facebook_id = facebook_id;
      this.Full_name = full_name;
      this.Is_account_verified = is_account_verified;
    }

    /// <summary>
    /// This and the other required properties carry no flag; Write emits them unconditionally, even
    /// when still at their default 0 or null.
    /// </summary>
    public int EventId { get; set; }

    public int ZoneId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    public int PlayerId { get; set; }

    public int Timestamp { get; set; }

    public string Facebook_id { get; set; }

    public string Full_name { get; set; }

    /// <summary>
    /// The setter marks the field present even for null, but Write and ToString also demand a
    /// non-null value, so assigning null has the same output effect as never assigning.
    /// </summary>
    public string First_name
    {
        get
        {
            return this._first_name;
        }
        set
        {
            this.__isset.first_name = true;
            this._first_name = value;
        }
    }

    public string Last_name
    {
        get
        {
            return this._last_name;
        }
        set
        {
            this.__isset.last_name = true;
            this._last_name = value;
        }
    }

    public string Profile_link
    {
        get
        {
            return this._profile_link;
        }
        set
        {
            this.__isset.profile_link = true;
            this._profile_link = value;
        }
    }

    public string Gender_name
    {
        get
        {
            return this._gender_name;
        }
        set
        {
            this.__isset.gender_name = true;
            this._gender_name = value;
        }
    }

    public string Locale_code
    {
        get
        {
            return this._locale_code;
        }
        set
        {
            this.__isset.locale_code = true;
            this._locale_code = value;
        }
    }

    /// <summary>
    /// Required despite sitting between optional fields; it is wire field 15 and is written between
    /// fields 14 and 16.
    /// </summary>
    public int Is_account_verified { get; set; }

    public string Facebook_age_range
    {
        get
        {
            return this._facebook_age_range;
        }
        set
        {
            this.__isset.facebook_age_range = true;
            this._facebook_age_range = value;
        }
    }

    /// <summary>
    /// Unlike the string setters, any assigned number is written, including 0, because Write checks
    /// only the flag.
    /// </summary>
    public int Utc_offset
    {
        get
        {
            return this._utc_offset;
        }
        set
        {
            this.__isset.utc_offset = true;
            this._utc_offset = value;
        }
    }

    public string Birthday
    {
        get
        {
            return this._birthday;
        }
        set
        {
            this.__isset.birthday = true;
            this._birthday = value;
        }
    }

    public string Email
    {
        get
        {
            return this._email;
        }
        set
        {
            this.__isset.email = true;
            this._email = value;
        }
    }

    public string Facebook_business_token
    {
        get
        {
            return this._facebook_business_token;
        }
        set
        {
            this.__isset.facebook_business_token = true;
            this._facebook_business_token = value;
        }
    }

    /// <summary>
    /// Reads field headers until a Stop marker and dispatches on field ID. An unknown ID, or a
    /// known ID carrying an unexpected type, is skipped rather than rejected. Required presence is
    /// tracked in the local booleans below and checked only after the struct ends. Nothing is reset
    /// first, so on a reused instance any optional field absent from the input keeps its old value
    /// and flag.
    /// </summary>
    public void Read(TProtocol iprot)
    {
      // One flag per required field; optional fields need none because their setters record
      // presence in __isset and absence is allowed.
      bool isset_eventId = false;
      bool isset_zoneId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_playerId = false;
      bool isset_timestamp = false;
      bool isset_facebook_id = false;
      bool isset_full_name = false;
      bool isset_is_account_verified = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // A repeated ID simply overwrites the earlier value. Example: ID 1 arriving as a String is
        // skipped, isset_eventId stays false, and the check after the loop throws.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              this.EventId = iprot.ReadI32();
              isset_eventId = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              this.ZoneId = iprot.ReadI32();
              isset_zoneId = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              this.GameId = iprot.ReadI32();
              isset_gameId = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              this.NetworkId = iprot.ReadI32();
              isset_networkId = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              this.InstanceId = iprot.ReadI32();
              isset_instanceId = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              this.PlayerId = iprot.ReadI32();
              isset_playerId = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              this.Timestamp = iprot.ReadI32();
              isset_timestamp = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              this.Facebook_id = iprot.ReadString();
              isset_facebook_id = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              this.Full_name = iprot.ReadString();
              isset_full_name = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              // Goes through the property setter, so __isset.first_name becomes true and a later
              // Write re-emits field 10; the remaining optional cases follow the same pattern.
              this.First_name = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              this.Last_name = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              this.Profile_link = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              this.Gender_name = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              this.Locale_code = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              // Field 15 is required, so unlike its optional neighbours it records a local
              // presence flag.
              this.Is_account_verified = iprot.ReadI32();
              isset_is_account_verified = true;
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              this.Facebook_age_range = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              this.Utc_offset = iprot.ReadI32();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              this.Birthday = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              this.Email = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              this.Facebook_business_token = iprot.ReadString();
            }
            else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 20 are consumed and ignored, letting records with extra fields still
          // be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for every field, including skipped ones, to keep the protocol's begin/end pairing
        // balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // Checked in ID order, so the first missing required field raises INVALID_DATA; values
      // already read during the loop remain assigned on the object.
      if (!isset_eventId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_zoneId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_gameId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_networkId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_instanceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_playerId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_facebook_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_full_name)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_is_account_verified)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes fields in ascending ID order using one TField instance whose name, type and ID are
    /// overwritten before each field. Required fields are always emitted; optional strings need a
    /// raised flag and a non-null value, while utc_offset needs only its flag.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UserData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "eventId";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.EventId);
      oprot.WriteFieldEnd();
      field.Name = "zoneId";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.ZoneId);
      oprot.WriteFieldEnd();
      field.Name = "gameId";
      field.Type = TType.I32;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.GameId);
      oprot.WriteFieldEnd();
      field.Name = "networkId";
      field.Type = TType.I32;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.NetworkId);
      oprot.WriteFieldEnd();
      field.Name = "instanceId";
      field.Type = TType.I32;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.InstanceId);
      oprot.WriteFieldEnd();
      field.Name = "playerId";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.PlayerId);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.Timestamp);
      oprot.WriteFieldEnd();
      field.Name = "facebook_id";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.Facebook_id);
      oprot.WriteFieldEnd();
      field.Name = "full_name";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.Full_name);
      oprot.WriteFieldEnd();
      // Example: after First_name = null the flag is true but the null check skips field 10; after
      // First_name = "Ann" both checks pass and field 10 is written.
      if (this.First_name != null && __isset.first_name) {
        field.Name = "first_name";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.First_name);
        oprot.WriteFieldEnd();
      }
      if (this.Last_name != null && __isset.last_name) {
        field.Name = "last_name";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Last_name);
        oprot.WriteFieldEnd();
      }
      if (this.Profile_link != null && __isset.profile_link) {
        field.Name = "profile_link";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Profile_link);
        oprot.WriteFieldEnd();
      }
      if (this.Gender_name != null && __isset.gender_name) {
        field.Name = "gender_name";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Gender_name);
        oprot.WriteFieldEnd();
      }
      if (this.Locale_code != null && __isset.locale_code) {
        field.Name = "locale_code";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Locale_code);
        oprot.WriteFieldEnd();
      }
      // Written unconditionally, even when never assigned (value 0), because Read treats field 15
      // as required.
      field.Name = "is_account_verified";
      field.Type = TType.I32;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(this.Is_account_verified);
      oprot.WriteFieldEnd();
      if (this.Facebook_age_range != null && __isset.facebook_age_range) {
        field.Name = "facebook_age_range";
        field.Type = TType.String;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Facebook_age_range);
        oprot.WriteFieldEnd();
      }
      // No null check is possible for an int, so the flag alone decides; a flagged 0 is still
      // written.
      if (__isset.utc_offset) {
        field.Name = "utc_offset";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.Utc_offset);
        oprot.WriteFieldEnd();
      }
      if (this.Birthday != null && __isset.birthday) {
        field.Name = "birthday";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Birthday);
        oprot.WriteFieldEnd();
      }
      if (this.Email != null && __isset.email) {
        field.Name = "email";
        field.Type = TType.String;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Email);
        oprot.WriteFieldEnd();
      }
      if (this.Facebook_business_token != null && __isset.facebook_business_token) {
        field.Name = "facebook_business_token";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(this.Facebook_business_token);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what breaks Read's loop; without it a reader would try to read past the
      // struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists the required values every time and each optional one under the same flag and null
    /// conditions as Write. Example: a freshly constructed default instance yields "UserData(,
    /// EventId: 99, ZoneId: 0, ..., Full_name: , Is_account_verified: 0)", with null strings
    /// appending nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("UserData(");
      __sb.Append(", EventId: ");
      __sb.Append(this.EventId);
      __sb.Append(", ZoneId: ");
      __sb.Append(this.ZoneId);
      __sb.Append(", GameId: ");
      __sb.Append(this.GameId);
      __sb.Append(", NetworkId: ");
      __sb.Append(this.NetworkId);
      __sb.Append(", InstanceId: ");
      __sb.Append(this.InstanceId);
      __sb.Append(", PlayerId: ");
      __sb.Append(this.PlayerId);
      __sb.Append(", Timestamp: ");
      __sb.Append(this.Timestamp);
      __sb.Append(", Facebook_id: ");
      __sb.Append(this.Facebook_id);
      __sb.Append(", Full_name: ");
      __sb.Append(this.Full_name);
      if (this.First_name != null && __isset.first_name) {
        __sb.Append(", First_name: ");
        __sb.Append(this.First_name);
      }
      if (this.Last_name != null && __isset.last_name) {
        __sb.Append(", Last_name: ");
        __sb.Append(this.Last_name);
      }
      if (this.Profile_link != null && __isset.profile_link) {
        __sb.Append(", Profile_link: ");
        __sb.Append(this.Profile_link);
      }
      if (this.Gender_name != null && __isset.gender_name) {
        __sb.Append(", Gender_name: ");
        __sb.Append(this.Gender_name);
      }
      if (this.Locale_code != null && __isset.locale_code) {
        __sb.Append(", Locale_code: ");
        __sb.Append(this.Locale_code);
      }
      __sb.Append(", Is_account_verified: ");
      __sb.Append(this.Is_account_verified);
      if (this.Facebook_age_range != null && __isset.facebook_age_range) {
        __sb.Append(", Facebook_age_range: ");
        __sb.Append(this.Facebook_age_range);
      }
      // Mirrors Write: a flagged utc_offset is shown even when it is 0.
      if (__isset.utc_offset) {
        __sb.Append(", Utc_offset: ");
        __sb.Append(this.Utc_offset);
      }
      if (this.Birthday != null && __isset.birthday) {
        __sb.Append(", Birthday: ");
        __sb.Append(this.Birthday);
      }
      if (this.Email != null && __isset.email) {
        __sb.Append(", Email: ");
        __sb.Append(this.Email);
      }
      // Optional values such as Email and Facebook_business_token appear in full in the returned
      // text whenever they are flagged and non-null.
      if (this.Facebook_business_token != null && __isset.facebook_business_token) {
        __sb.Append(", Facebook_business_token: ");
        __sb.Append(this.Facebook_business_token);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// One flag per optional field, each false by default; the required fields have no entry here
    /// because Read validates them with local variables instead.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool first_name;
      public bool last_name;
      public bool profile_link;
      public bool gender_name;
      public bool locale_code;
      public bool facebook_age_range;
      public bool utc_offset;
      public bool birthday;
      public bool email;
      public bool facebook_business_token;
    }
  }
}
