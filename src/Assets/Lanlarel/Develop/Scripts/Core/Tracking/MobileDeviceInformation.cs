/*
 * Carries one device-information tracking record and converts it to and from the Thrift wire
 * format. Callers fill the record through the constructors or the property setters, then call
 * Write to emit it field by field under numeric IDs 1 to 29. Read does the reverse: it fills the
 * same properties from a protocol and rejects the record if any required field is absent. ZoneId,
 * DeviceWorld and DeviceInterface are optional, and their setters record in __isset that a value
 * was given. Write and ToString check those flags to decide whether to include them, while every
 * other member is treated as required and is always written.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using global::Thrift.Protocol;
using global::Thrift.Transport;

namespace Elroria.Core.Tracking
{
  /// <summary>
  /// Implements the Thrift TBase contract through Read and Write; the Serializable attribute also
  /// lets standard .NET serialization handle an instance.
  /// </summary>
  [System.Serializable]
  public class MobileDeviceInformation : TAbstractBase, TBase
  {
    /// <summary>
    /// Only the three optional members have explicit backing fields, because their setters must
    /// also set a flag in __isset; the required members are auto-properties with no presence
    /// tracking.
    /// </summary>
    private int _zoneId;
    private string _deviceWorld;
    private string _deviceInterface;

    /// <summary>
    /// Holds one presence flag per optional member, set true by the matching property setter. On a
    /// fresh instance every flag is false, so an untouched optional member is left out of Write and
    /// ToString even though its backing field holds the type default (0 or null).
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool zoneId;
      public bool deviceWorld;
      public bool deviceInterface;
    }

    /// <summary>
    /// Starts EventId at 70, so a record built this way carries that event ID unless the caller or
    /// Read replaces it. Every other member keeps its type default and all __isset flags start
    /// false.
    /// </summary>
    public MobileDeviceInformation() {
      this.EventId = 70;

    }

    /// <summary>
    /// Chains to the parameterless constructor first, so the default EventId is assigned and then
    /// overwritten by the eventId argument. ZoneId, DeviceWorld and DeviceInterface are not
    /// parameters, so a record built this way omits them from Write until their setters are called.
    /// </summary>
    public MobileDeviceInformation(int eventId, int gameId, int networkId, int instanceId, int playerId, int date, string lang, SessionType type, string accountHash, StoreType storeId, DeviceType deviceId, string os, string OS_VERSION, string PRODUCT_MODEL, string PRODUCT_BRAND, string PRODUCT_NAME, string PRODUCT_MANUFACTURER, string deviceType, double deviceRealScaleFactor, double deviceDpiScaleFactor, DevicePerformanceCategory devicePerformanceCategory, int screenDPI, int screenResolutionX, int screenResolutionY, ConnectionType connectionType, string DALVIK_HEAPSIZE) : this() {
      this.EventId = eventId;
      this.GameId = gameId;
      this.NetworkId = networkId;
      this.InstanceId = instanceId;
      this.PlayerId = playerId;
      this.Date = date;
      this.Lang = lang;
      this.Type = type;
      this.AccountHash = accountHash;
      this.StoreId = storeId;
      this.DeviceId = deviceId;
      this.Os = os;
      this.OS_VERSION = OS_VERSION;
      this.PRODUCT_MODEL = PRODUCT_MODEL;
      this.PRODUCT_BRAND = PRODUCT_BRAND;
      this.PRODUCT_NAME = PRODUCT_NAME;
      this.PRODUCT_MANUFACTURER = PRODUCT_MANUFACTURER;
      this.DeviceType = deviceType;
      this.DeviceRealScaleFactor = deviceRealScaleFactor;
      this.DeviceDpiScaleFactor = deviceDpiScaleFactor;
      this.DevicePerformanceCategory = devicePerformanceCategory;
      this.ScreenDPI = screenDPI;
      this.ScreenResolutionX = screenResolutionX;
      this.ScreenResolutionY = screenResolutionY;
      this.ConnectionType = connectionType;
      this.DALVIK_HEAPSIZE = DALVIK_HEAPSIZE;
    }

    /// <summary>
    /// Required field 1. Write always emits it, and Read throws after the struct ends if the stream
    /// did not carry it as an I32.
    /// </summary>
    public int EventId { get; set; }

    public int GameId { get; set; }

    public int NetworkId { get; set; }

    public int InstanceId { get; set; }

    /// <summary>
    /// Optional field 5. Assigning any value, including 0, marks it present, so ZoneId = 0 is
    /// written as an explicit zero while a never-assigned ZoneId is left out entirely.
    /// </summary>
    public int ZoneId {
      get {
        return this._zoneId;
      }
      set {
        __isset.zoneId = true;
        this._zoneId = value;
      }
    }

    public int PlayerId { get; set; }

    public int Date { get; set; }

    public string Lang { get; set; }

    /// <summary>
    /// Type, StoreId, DeviceId, DevicePerformanceCategory and ConnectionType travel as I32 and are
    /// cast in both directions without a range check. Any integer read from the stream is stored,
    /// even one the enum has no name for.
    /// </summary>
    public SessionType Type { get; set; }

    public string AccountHash { get; set; }

    public StoreType StoreId { get; set; }

    public DeviceType DeviceId { get; set; }

    public string Os { get; set; }

    public string OS_VERSION { get; set; }

    public string PRODUCT_MODEL { get; set; }

    public string PRODUCT_BRAND { get; set; }

    public string PRODUCT_NAME { get; set; }

    public string PRODUCT_MANUFACTURER { get; set; }

    /// <summary>
    /// Field 19, a string. It is separate from DeviceId (field 12), which holds the DeviceType enum
    /// value.
    /// </summary>
    public string DeviceType { get; set; }

    /// <summary>
    /// Optional field 20. The setter marks the value present even when it is assigned null, but
    /// Write and ToString also require a non-null value, so assigning null still leads to omission.
    /// </summary>
    public string DeviceWorld {
      get {
        return this._deviceWorld;
      }
      set {
        __isset.deviceWorld = true;
        this._deviceWorld = value;
      }
    }

    /// <summary>
    /// Optional field 21, following the same flag-plus-null rule as DeviceWorld.
    /// </summary>
    public string DeviceInterface {
      get {
        return this._deviceInterface;
      }
      set {
        __isset.deviceInterface = true;
        this._deviceInterface = value;
      }
    }

    /// <summary>
    /// Fields 22 and 23 are the only doubles in the record; they are read with ReadDouble and
    /// written with WriteDouble.
    /// </summary>
    public double DeviceRealScaleFactor { get; set; }

    public double DeviceDpiScaleFactor { get; set; }

    public DevicePerformanceCategory DevicePerformanceCategory { get; set; }

    /// <summary>
    /// Fields 25 to 27 are plain I32 values, copied as they arrive with no bounds applied.
    /// </summary>
    public int ScreenDPI { get; set; }

    public int ScreenResolutionX { get; set; }

    public int ScreenResolutionY { get; set; }

    public ConnectionType ConnectionType { get; set; }

    /// <summary>
    /// Field 29 is the last required member and the last field Write emits before the Stop marker.
    /// </summary>
    public string DALVIK_HEAPSIZE { get; set; }

    /// <summary>
    /// Because __isset is a field of struct type, statements such as __isset.zoneId = true change
    /// it in place. If it were turned into a property, those statements would not compile, since C#
    /// rejects assigning to a member of a struct value returned by a property.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Reads one struct from iprot with fields in any order, dispatching on field ID. A field whose
    /// wire type differs from the expected one is skipped rather than read, so for a required field
    /// it counts as missing. Members are overwritten only for fields present in the stream. The
    /// __isset flags are never cleared here, so an optional member set before Read stays marked
    /// present even if the stream lacks it.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // These local presence flags cover the 26 required members only; the optional members record
      // presence through their setters into __isset instead.
      bool isset_eventId = false;
      bool isset_gameId = false;
      bool isset_networkId = false;
      bool isset_instanceId = false;
      bool isset_playerId = false;
      bool isset_date = false;
      bool isset_lang = false;
      bool isset_type = false;
      bool isset_accountHash = false;
      bool isset_storeId = false;
      bool isset_deviceId = false;
      bool isset_os = false;
      bool isset_OS_VERSION = false;
      bool isset_PRODUCT_MODEL = false;
      bool isset_PRODUCT_BRAND = false;
      bool isset_PRODUCT_NAME = false;
      bool isset_PRODUCT_MANUFACTURER = false;
      bool isset_deviceType = false;
      bool isset_deviceRealScaleFactor = false;
      bool isset_deviceDpiScaleFactor = false;
      bool isset_devicePerformanceCategory = false;
      bool isset_screenDPI = false;
      bool isset_screenResolutionX = false;
      bool isset_screenResolutionY = false;
      bool isset_connectionType = false;
      bool isset_DALVIK_HEAPSIZE = false;
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // ReadFieldBegin returns a Stop-typed field after the last real field, and breaking on it
        // is the only way out of this loop.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatches on the numeric ID rather than the name, so these numbers must stay in step
        // with the IDs used in Write.
        switch (field.ID)
        {
          // For example, field ID 1 arriving as I32 sets EventId and its flag. The same ID
          // arriving as a String is skipped, its flag stays false, and the check after the loop
          // throws INVALID_DATA.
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
              // Assigned through the ZoneId property so the setter records presence in __isset; no
              // local flag is kept because the field is optional.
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
            // String fields are read with ReadString only when the wire type is String. An I32
            // sent under ID 8 is skipped and later reported as a missing Lang.
            if (field.Type == TType.String) {
              Lang = iprot.ReadString();
              isset_lang = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Type = (SessionType)iprot.ReadI32();
              isset_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              AccountHash = iprot.ReadString();
              isset_accountHash = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              StoreId = (StoreType)iprot.ReadI32();
              isset_storeId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              DeviceId = (DeviceType)iprot.ReadI32();
              isset_deviceId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              Os = iprot.ReadString();
              isset_os = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              OS_VERSION = iprot.ReadString();
              isset_OS_VERSION = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.String) {
              PRODUCT_MODEL = iprot.ReadString();
              isset_PRODUCT_MODEL = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.String) {
              PRODUCT_BRAND = iprot.ReadString();
              isset_PRODUCT_BRAND = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.String) {
              PRODUCT_NAME = iprot.ReadString();
              isset_PRODUCT_NAME = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              PRODUCT_MANUFACTURER = iprot.ReadString();
              isset_PRODUCT_MANUFACTURER = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.String) {
              DeviceType = iprot.ReadString();
              isset_deviceType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.String) {
              // DeviceWorld here and DeviceInterface under ID 21 also go through their setters,
              // which marks them present in __isset.
              DeviceWorld = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.String) {
              DeviceInterface = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            // Both scale factors must arrive typed as Double. An integer-typed value under ID 22
            // or 23 is skipped, not converted, and the record then fails the required check.
            if (field.Type == TType.Double) {
              DeviceRealScaleFactor = iprot.ReadDouble();
              isset_deviceRealScaleFactor = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Double) {
              DeviceDpiScaleFactor = iprot.ReadDouble();
              isset_deviceDpiScaleFactor = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              DevicePerformanceCategory = (DevicePerformanceCategory)iprot.ReadI32();
              isset_devicePerformanceCategory = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              ScreenDPI = iprot.ReadI32();
              isset_screenDPI = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              ScreenResolutionX = iprot.ReadI32();
              isset_screenResolutionX = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              ScreenResolutionY = iprot.ReadI32();
              isset_screenResolutionY = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.I32) {
              ConnectionType = (ConnectionType)iprot.ReadI32();
              isset_connectionType = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.String) {
              DALVIK_HEAPSIZE = iprot.ReadString();
              isset_DALVIK_HEAPSIZE = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID outside 1 to 29, such as 30, is skipped according to its wire type, so the rest
          // of the struct still parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field, whether read or skipped, is closed before the next ReadFieldBegin, which
        // keeps the protocol's begin/end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
      // The required-field checks run only after ReadStructEnd, so the whole struct is consumed
      // even when it is invalid. The first missing field in ID order raises the exception, and
      // fields already read stay assigned on this instance.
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
      if (!isset_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_accountHash)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_storeId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_deviceId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_os)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_OS_VERSION)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_PRODUCT_MODEL)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_PRODUCT_BRAND)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_PRODUCT_NAME)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_PRODUCT_MANUFACTURER)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_deviceType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_deviceRealScaleFactor)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_deviceDpiScaleFactor)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_devicePerformanceCategory)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_screenDPI)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_screenResolutionX)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_screenResolutionY)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_connectionType)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_DALVIK_HEAPSIZE)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Writes the struct with fields in ascending ID order and then a Stop marker. Required members
    /// are written unconditionally; optional ones are written only when their __isset flag is set
    /// and, for the two strings, only when the value is also non-null.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MobileDeviceInformation");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so all three must be set in every block or the previous field's values
      // would carry into the next header.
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
      // ZoneId is written whenever its flag is set, whatever its value, so an explicit 0 is sent.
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
      field.Name = "type";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      // Enum members are written as their underlying integer, matching the cast Read applies when
      // it reads them back.
      oprot.WriteI32((int)Type);
      oprot.WriteFieldEnd();
      field.Name = "accountHash";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(AccountHash);
      oprot.WriteFieldEnd();
      field.Name = "storeId";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)StoreId);
      oprot.WriteFieldEnd();
      field.Name = "deviceId";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)DeviceId);
      oprot.WriteFieldEnd();
      field.Name = "os";
      field.Type = TType.String;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Os);
      oprot.WriteFieldEnd();
      field.Name = "OS_VERSION";
      field.Type = TType.String;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(OS_VERSION);
      oprot.WriteFieldEnd();
      field.Name = "PRODUCT_MODEL";
      field.Type = TType.String;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PRODUCT_MODEL);
      oprot.WriteFieldEnd();
      field.Name = "PRODUCT_BRAND";
      field.Type = TType.String;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PRODUCT_BRAND);
      oprot.WriteFieldEnd();
      field.Name = "PRODUCT_NAME";
      field.Type = TType.String;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PRODUCT_NAME);
      oprot.WriteFieldEnd();
      field.Name = "PRODUCT_MANUFACTURER";
      field.Type = TType.String;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(PRODUCT_MANUFACTURER);
      oprot.WriteFieldEnd();
      field.Name = "deviceType";
      field.Type = TType.String;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DeviceType);
      oprot.WriteFieldEnd();
      // Both conditions must hold: a DeviceWorld assigned null has its flag set but is still
      // skipped.
      if (DeviceWorld != null && __isset.deviceWorld) {
        field.Name = "deviceWorld";
        field.Type = TType.String;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DeviceWorld);
        oprot.WriteFieldEnd();
      }
      if (DeviceInterface != null && __isset.deviceInterface) {
        field.Name = "deviceInterface";
        field.Type = TType.String;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DeviceInterface);
        oprot.WriteFieldEnd();
      }
      field.Name = "deviceRealScaleFactor";
      field.Type = TType.Double;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DeviceRealScaleFactor);
      oprot.WriteFieldEnd();
      field.Name = "deviceDpiScaleFactor";
      field.Type = TType.Double;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(DeviceDpiScaleFactor);
      oprot.WriteFieldEnd();
      field.Name = "devicePerformanceCategory";
      field.Type = TType.I32;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)DevicePerformanceCategory);
      oprot.WriteFieldEnd();
      field.Name = "screenDPI";
      field.Type = TType.I32;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ScreenDPI);
      oprot.WriteFieldEnd();
      field.Name = "screenResolutionX";
      field.Type = TType.I32;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ScreenResolutionX);
      oprot.WriteFieldEnd();
      field.Name = "screenResolutionY";
      field.Type = TType.I32;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ScreenResolutionY);
      oprot.WriteFieldEnd();
      field.Name = "connectionType";
      field.Type = TType.I32;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)ConnectionType);
      oprot.WriteFieldEnd();
      field.Name = "DALVIK_HEAPSIZE";
      field.Type = TType.String;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(DALVIK_HEAPSIZE);
      oprot.WriteFieldEnd();
      // The Stop marker is what ends Read's field loop on the receiving side; without it a reader
      // would keep consuming past this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line description naming each member by its property name. Optional members
    /// appear only under the same conditions Write uses, so the text lists the same fields that
    /// would be serialized.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MobileDeviceInformation(");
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
      __sb.Append(Lang);
      __sb.Append(", Type: ");
      __sb.Append(Type);
      __sb.Append(", AccountHash: ");
      __sb.Append(AccountHash);
      __sb.Append(", StoreId: ");
      __sb.Append(StoreId);
      __sb.Append(", DeviceId: ");
      __sb.Append(DeviceId);
      __sb.Append(", Os: ");
      __sb.Append(Os);
      __sb.Append(", OS_VERSION: ");
      __sb.Append(OS_VERSION);
      __sb.Append(", PRODUCT_MODEL: ");
      __sb.Append(PRODUCT_MODEL);
      __sb.Append(", PRODUCT_BRAND: ");
      __sb.Append(PRODUCT_BRAND);
      __sb.Append(", PRODUCT_NAME: ");
      __sb.Append(PRODUCT_NAME);
      __sb.Append(", PRODUCT_MANUFACTURER: ");
      __sb.Append(PRODUCT_MANUFACTURER);
      __sb.Append(", DeviceType: ");
      __sb.Append(DeviceType);
      // Uses the same two-part test as Write, so a null DeviceWorld never appears even when its
      // flag is set.
      if (DeviceWorld != null && __isset.deviceWorld) {
        __sb.Append(", DeviceWorld: ");
        __sb.Append(DeviceWorld);
      }
      if (DeviceInterface != null && __isset.deviceInterface) {
        __sb.Append(", DeviceInterface: ");
        __sb.Append(DeviceInterface);
      }
      __sb.Append(", DeviceRealScaleFactor: ");
      __sb.Append(DeviceRealScaleFactor);
      __sb.Append(", DeviceDpiScaleFactor: ");
      __sb.Append(DeviceDpiScaleFactor);
      __sb.Append(", DevicePerformanceCategory: ");
      __sb.Append(DevicePerformanceCategory);
      __sb.Append(", ScreenDPI: ");
      __sb.Append(ScreenDPI);
      __sb.Append(", ScreenResolutionX: ");
      __sb.Append(ScreenResolutionX);
      __sb.Append(", ScreenResolutionY: ");
      __sb.Append(ScreenResolutionY);
      __sb.Append(", ConnectionType: ");
      __sb.Append(ConnectionType);
      __sb.Append(", DALVIK_HEAPSIZE: ");
      __sb.Append(DALVIK_HEAPSIZE);
      // Closes the parenthesis opened in the StringBuilder's initial text before the string is
      // returned.
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
