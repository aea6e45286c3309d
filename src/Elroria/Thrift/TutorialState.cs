using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace Elroria.Core.Tracking
{
#if !SILVERLIGHT
  [Serializable]
#endif
  public class TutorialState : TAbstractBase, TBase
  {
    private string _attempt_id;

    private PlatformType _platformId;

    public Isset __isset;
#if !SILVERLIGHT
    [Serializable]
#endif
    public struct Isset {
      public bool attempt_id;
      public bool platformId;
    }

    public TutorialState() {
      this.EventId = 127;

    }

    public TutorialState(int eventId, int playerId, int instanceId, int networkId, int gameId, int zoneId, ConnectionType connection_type, string accounthash, int timestamp, int tutorial_state_id, int previous_tutorial_state_id, int client_version, string sessionId, int is_online, int step_number) : this() {
      this.EventId = eventId;
      this.PlayerId = playerId;
      this.InstanceId = instanceId;
      this.NetworkId = networkId;
      this.GameId = gameId;
      this.ZoneId = zoneId;
      this.Connection_type = connection_type;
      this.Accounthash = accounthash;
      this.Timestamp = timestamp;
      this.Tutorial_state_id = tutorial_state_id;
      this.Previous_tutorial_state_id = previous_tutorial_state_id;
      this.Client_version = client_version;
      this.SessionId = sessionId;
      this.Is_online = is_online;
      this.Step_number = step_number;
    }

    public int EventId { get; set; }

    public int PlayerId { get; set; }

    public int InstanceId { get; set; }

    public int NetworkId { get; set; }

    public int GameId { get; set; }

    public int ZoneId { get; set; }

    /// <summary>
    /// 
    /// <seealso cref="ConnectionType"/>
    /// </summary>
    public ConnectionType Connection_type { get; set; }

    public string Accounthash { get; set; }

    public int Timestamp { get; set; }

    public int Tutorial_state_id { get; set; }

    public int Previous_tutorial_state_id { get; set; }

    public int Client_version { get; set; }

    public string SessionId { get; set; }

    public string Attempt_id
    {
      get
      {
        return _attempt_id;
      }
      set
      {
        __isset.attempt_id = true;
        this._attempt_id = value;
      }
    }

    public int Is_online { get; set; }

    public int Step_number { get; set; }

    /// <summary>
    /// 
    /// <seealso cref="PlatformType"/>
    /// </summary>
    public PlatformType PlatformId
    {
      get
      {
        return _platformId;
      }
      set
      {
        __isset.platformId = true;
        this._platformId = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      bool isset_eventId = false;
      bool isset_playerId = false;
      bool isset_instanceId = false;
      bool isset_networkId = false;
      bool isset_gameId = false;
      bool isset_zoneId = false;
      bool isset_connection_type = false;
      bool isset_accounthash = false;
      bool isset_timestamp = false;
      bool isset_tutorial_state_id = false;
      bool isset_previous_tutorial_state_id = false;
      bool isset_client_version = false;
      bool isset_sessionId = false;
      bool isset_is_online = false;
      bool isset_step_number = false;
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
              Connection_type = (ConnectionType)iprot.ReadI32();
              isset_connection_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              Accounthash = iprot.ReadString();
              isset_accounthash = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Timestamp = iprot.ReadI32();
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Tutorial_state_id = iprot.ReadI32();
              isset_tutorial_state_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Previous_tutorial_state_id = iprot.ReadI32();
              isset_previous_tutorial_state_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Client_version = iprot.ReadI32();
              isset_client_version = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              SessionId = iprot.ReadString();
              isset_sessionId = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              Attempt_id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              Is_online = iprot.ReadI32();
              isset_is_online = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              Step_number = iprot.ReadI32();
              isset_step_number = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              PlatformId = (PlatformType)iprot.ReadI32();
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
      if (!isset_connection_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_accounthash)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_tutorial_state_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_previous_tutorial_state_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_client_version)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sessionId)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_is_online)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_step_number)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TutorialState");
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
      field.Name = "zoneId";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ZoneId);
      oprot.WriteFieldEnd();
      field.Name = "connection_type";
      field.Type = TType.I32;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32((int)Connection_type);
      oprot.WriteFieldEnd();
      field.Name = "accounthash";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Accounthash);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Timestamp);
      oprot.WriteFieldEnd();
      field.Name = "tutorial_state_id";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Tutorial_state_id);
      oprot.WriteFieldEnd();
      field.Name = "previous_tutorial_state_id";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Previous_tutorial_state_id);
      oprot.WriteFieldEnd();
      field.Name = "client_version";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Client_version);
      oprot.WriteFieldEnd();
      field.Name = "sessionId";
      field.Type = TType.String;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(SessionId);
      oprot.WriteFieldEnd();
      if (Attempt_id != null && __isset.attempt_id) {
        field.Name = "attempt_id";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Attempt_id);
        oprot.WriteFieldEnd();
      }
      field.Name = "is_online";
      field.Type = TType.I32;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Is_online);
      oprot.WriteFieldEnd();
      field.Name = "step_number";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Step_number);
      oprot.WriteFieldEnd();
      if (__isset.platformId) {
        field.Name = "platformId";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)PlatformId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("TutorialState(");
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
      __sb.Append(", Connection_type: ");
      __sb.Append(Connection_type);
      __sb.Append(", Accounthash: ");
      __sb.Append(Accounthash);
      __sb.Append(", Timestamp: ");
      __sb.Append(Timestamp);
      __sb.Append(", Tutorial_state_id: ");
      __sb.Append(Tutorial_state_id);
      __sb.Append(", Previous_tutorial_state_id: ");
      __sb.Append(Previous_tutorial_state_id);
      __sb.Append(", Client_version: ");
      __sb.Append(Client_version);
      __sb.Append(", SessionId: ");
      __sb.Append(SessionId);
      if (Attempt_id != null && __isset.attempt_id) {
        __sb.Append(", Attempt_id: ");
        __sb.Append(Attempt_id);
      }
      __sb.Append(", Is_online: ");
      __sb.Append(Is_online);
      __sb.Append(", Step_number: ");
      __sb.Append(Step_number);
      if (__isset.platformId) {
        __sb.Append(", PlatformId: ");
        __sb.Append(PlatformId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
