/*
 * Holds one tracking record of 33 numbered fields and converts it to and from the Thrift wire
 * format through any TProtocol. Callers fill the properties directly or through the full
 * constructor, then call Write, which always emits fields 1 to 32 and emits field 33 (PlatformId)
 * only when its presence flag is on. Read does the reverse: it fills the properties from the
 * stream and throws if any of fields 1 to 32 never arrived with the expected type. Beyond the
 * properties, the only shared state is __isset, which the PlatformId setter turns on and which
 * Write and ToString consult. ToString renders the same values as one line of text.
 */
using Thrift.Protocol;

namespace Elroria.Tracking.Game
{
  /// <summary>
  /// The attribute only matters to serializers that look for it; the Thrift encoding below goes
  /// through Read and Write and does not depend on it.
  /// </summary>
  [global::System.Serializable]
  public class EventBoardStateFinish : Thrift.Protocol.TAbstractBase, Thrift.Protocol.TBase
  {
    /// <summary>
    /// PlatformId is the only property with an explicit backing field, because its setter must also
    /// record that a value was given.
    /// </summary>
    private int _platformId;

    /// <summary>
    /// Seeds two defaults. The other 30 numeric fields start at 0 and Attempt_id starts as null.
    /// PlatformId is left unset, so a fresh instance writes no field 33.
    /// </summary>
    public EventBoardStateFinish()
    {
      // Read and the full constructor both overwrite this default, so it survives only when a
      // caller builds an instance with this constructor and never assigns EventId.
      this.EventId = 120;
      this.Attempt_state_id = 3;
    }

    /// <summary>
    /// Runs this() first, so the two defaults are applied and then replaced by the eventId and
    /// attempt_state_id arguments. PlatformId is not a parameter, so __isset.platformId stays
    /// false; assign the property afterwards if field 33 must be written.
    /// </summary>
    public EventBoardStateFinish(int eventId, int playerId, int instanceId, int networkId, int gameId, int zoneId, string attempt_id, int timestamp, int attempt_state_id, EventBoardStateFinish_FinishType finish_type, int final_score, int stars, int moves, int invalid_moves, int booster_moves, int destroyed_blockers, int shuffles, int sub_goal_set, int objective_1, int objective_2, int objective_3, int objective_4, int creature_uses, int creature_clicks, int creature_charges, int hints, int hint_moves, int active_playtime, int total_playtime, int lives, int time_to_live, int is_online) : this()
    {
      this.EventId = eventId;
      this.PlayerId = playerId;
      this.InstanceId = instanceId;
      this.NetworkId = networkId;
      this.GameId = gameId;
      this.ZoneId = zoneId;
      // The only reference-typed value. It is stored exactly as passed, including null, and Write
      // hands it straight to WriteString.
      this.Attempt_id = attempt_id;
      this.Timestamp = timestamp;
      this.Attempt_state_id = attempt_state_id;
      // The enum value is stored without a range check. Write later sends it as its underlying
      // int.
      this.Finish_type = finish_type;
      this.Final_score = final_score;
      this.Stars = stars;
      this.Moves = moves;
      this.Invalid_moves = invalid_moves;
      this.Booster_moves = booster_moves;
      this.Destroyed_blockers = destroyed_blockers;
      this.Shuffles = shuffles;
      this.Sub_goal_set = sub_goal_set;
      this.Objective_1 = objective_1;
      this.Objective_2 = objective_2;
      this.Objective_3 = objective_3;
      this.Objective_4 = objective_4;
      this.Creature_uses = creature_uses;
      this.Creature_clicks = creature_clicks;
      this.Creature_charges = creature_charges;
      this.Hints = hints;
      this.Hint_moves = hint_moves;
      this.Active_playtime = active_playtime;
      this.Total_playtime = total_playtime;
      this.Lives = lives;
      this.Time_to_live = time_to_live;
      this.Is_online = is_online;
    }

    /// <summary>
    /// Fields 1 to 32 are plain properties with no presence tracking. Write emits them
    /// unconditionally, so a value left at 0 is sent as 0 rather than omitted.
    /// </summary>
    public int EventId { get; set; }

    public int PlayerId { get; set; }

    public int InstanceId { get; set; }

    public int NetworkId { get; set; }

    public int GameId { get; set; }

    public int ZoneId { get; set; }

    public string Attempt_id { get; set; }

    public int Timestamp { get; set; }

    public int Attempt_state_id { get; set; }

    /// <summary>
    /// Travels on the wire as an I32 in field 10, through casts in both Read and Write.
    /// </summary>
    public EventBoardStateFinish_FinishType Finish_type { get; set; }

    public int Final_score { get; set; }

    public int Stars { get; set; }

    public int Moves { get; set; }

    public int Invalid_moves { get; set; }

    public int Booster_moves { get; set; }

    public int Destroyed_blockers { get; set; }

    public int Shuffles { get; set; }

    public int Sub_goal_set { get; set; }

    public int Objective_1 { get; set; }

    public int Objective_2 { get; set; }

    public int Objective_3 { get; set; }

    public int Objective_4 { get; set; }

    public int Creature_uses { get; set; }

    public int Creature_clicks { get; set; }

    public int Creature_charges { get; set; }

    public int Hints { get; set; }

    public int Hint_moves { get; set; }

    public int Active_playtime { get; set; }

    public int Total_playtime { get; set; }

    public int Lives { get; set; }

    public int Time_to_live { get; set; }

    public int Is_online { get; set; }

    /// <summary>
    /// Optional field 33. Assigning any value, including 0, marks it present. No setter path clears
    /// the flag; only writing __isset.platformId = false does.
    /// </summary>
    public int PlatformId
    {
      get
      {
        // The getter ignores the flag, so an unset PlatformId reads as 0, just like one explicitly
        // set to 0.
        return _platformId;
      }
      set
      {
        // Recording presence here is what makes Write and ToString include field 33. Read also
        // goes through this setter when field 33 arrives.
        __isset.platformId = true;
        this._platformId = value;
      }
    }


    /// <summary>
    /// Presence flags for optional fields. Only platformId exists, because fields 1 to 32 are
    /// always written.
    /// </summary>
    [global::System.Serializable]
    public struct Isset
    {
      public bool platformId;
    }

    /// <summary>
    /// Public, so callers can set or clear the flag directly. Read never resets it: an instance
    /// reused for a second Read keeps a true flag from the first stream, even if the second stream
    /// lacks field 33.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Consumes one struct whose fields may arrive in any order. Each property is assigned as soon
    /// as its field is read, so if the method throws, the object holds a mix of new values and
    /// whatever it held before.
    /// </summary>
    public void Read (Thrift.Protocol.TProtocol iprot)
    {
      // These locals track only required fields 1 to 32. Field 33 is tracked through __isset by
      // the PlatformId setter.
      bool isset_eventId = false;
      bool isset_playerId = false;
      bool isset_instanceId = false;
      bool isset_networkId = false;
      bool isset_gameId = false;
      bool isset_zoneId = false;
      bool isset_attempt_id = false;
      bool isset_timestamp = false;
      bool isset_attempt_state_id = false;
      bool isset_finish_type = false;
      bool isset_final_score = false;
      bool isset_stars = false;
      bool isset_moves = false;
      bool isset_invalid_moves = false;
      bool isset_booster_moves = false;
      bool isset_destroyed_blockers = false;
      bool isset_shuffles = false;
      bool isset_sub_goal_set = false;
      bool isset_objective_1 = false;
      bool isset_objective_2 = false;
      bool isset_objective_3 = false;
      bool isset_objective_4 = false;
      bool isset_creature_uses = false;
      bool isset_creature_clicks = false;
      bool isset_creature_charges = false;
      bool isset_hints = false;
      bool isset_hint_moves = false;
      bool isset_active_playtime = false;
      bool isset_total_playtime = false;
      bool isset_lives = false;
      bool isset_time_to_live = false;
      bool isset_is_online = false;
      TField field;
      // Pairs with ReadStructEnd below, matching the WriteStructBegin/WriteStructEnd bracket that
      // Write produces.
      iprot.ReadStructBegin();
      while (true)
      {
        // Each header carries a type and a numeric ID. Fields are matched by ID alone; the field
        // name, if the protocol sends one, is not consulted.
        field = iprot.ReadFieldBegin();
        // The Stop marker is what WriteFieldStop emits, and it is the only way out of this loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        // If an ID appears twice, the later value overwrites the earlier one, and the flag is
        // already true.
        switch (field.ID)
        {
          case 1:
            // The type must match as well as the ID. A field 1 sent with another type is skipped,
            // its flag stays false, and the check after the loop throws.
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
              isset_eventId = true;
            } else { 
              // Skip consumes a value of the declared type so the next ReadFieldBegin lands on the
              // following header instead of inside this value.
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
            // Field 7 is the only one expected as a string; every other required field must be
            // I32.
            if (field.Type == TType.String) {
              Attempt_id = iprot.ReadString();
              isset_attempt_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Timestamp = iprot.ReadI32();
              isset_timestamp = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Attempt_state_id = iprot.ReadI32();
              isset_attempt_state_id = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              // The int is cast without checking that the enum defines it. For example, 7 becomes
              // (EventBoardStateFinish_FinishType)7 even if no member has that value.
              Finish_type = (EventBoardStateFinish_FinishType)iprot.ReadI32();
              isset_finish_type = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Final_score = iprot.ReadI32();
              isset_final_score = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Stars = iprot.ReadI32();
              isset_stars = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              Moves = iprot.ReadI32();
              isset_moves = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              Invalid_moves = iprot.ReadI32();
              isset_invalid_moves = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              Booster_moves = iprot.ReadI32();
              isset_booster_moves = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              Destroyed_blockers = iprot.ReadI32();
              isset_destroyed_blockers = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              Shuffles = iprot.ReadI32();
              isset_shuffles = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              Sub_goal_set = iprot.ReadI32();
              isset_sub_goal_set = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              Objective_1 = iprot.ReadI32();
              isset_objective_1 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              Objective_2 = iprot.ReadI32();
              isset_objective_2 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              Objective_3 = iprot.ReadI32();
              isset_objective_3 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              Objective_4 = iprot.ReadI32();
              isset_objective_4 = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              Creature_uses = iprot.ReadI32();
              isset_creature_uses = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              Creature_clicks = iprot.ReadI32();
              isset_creature_clicks = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              Creature_charges = iprot.ReadI32();
              isset_creature_charges = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              Hints = iprot.ReadI32();
              isset_hints = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              Hint_moves = iprot.ReadI32();
              isset_hint_moves = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.I32) {
              Active_playtime = iprot.ReadI32();
              isset_active_playtime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              Total_playtime = iprot.ReadI32();
              isset_total_playtime = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.I32) {
              Lives = iprot.ReadI32();
              isset_lives = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.I32) {
              Time_to_live = iprot.ReadI32();
              isset_time_to_live = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.I32) {
              Is_online = iprot.ReadI32();
              isset_is_online = true;
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Optional field: there is no local flag and no check after the loop. Assigning through
          // the property turns on __isset.platformId. A field 33 of the wrong type is skipped and
          // leaves the flag as it was.
          case 33:
            if (field.Type == TType.I32) {
              PlatformId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs, such as 0 or 34, are skipped rather than rejected, so a stream carrying
          // extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, to keep the protocol's field framing
        // balanced.
        iprot.ReadFieldEnd();
      }
      // The required-field checks run only after the whole struct has been consumed, so even on
      // failure the stream is positioned past this struct.
      iprot.ReadStructEnd();
      // Checks run in ID order and the first missing field throws. For a stream lacking fields 5
      // and 12, the gameId check fails first. The exception carries only INVALID_DATA, not which
      // field was missing.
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
      // Only presence is checked. An empty Attempt_id string passes.
      if (!isset_attempt_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_timestamp)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_attempt_state_id)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_finish_type)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_final_score)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_stars)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_moves)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_invalid_moves)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_booster_moves)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_destroyed_blockers)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_shuffles)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_sub_goal_set)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_objective_1)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_objective_2)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_objective_3)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_objective_4)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_creature_uses)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_creature_clicks)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_creature_charges)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_hints)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_hint_moves)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_active_playtime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_total_playtime)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_lives)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      if (!isset_time_to_live)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
      // Reaching the end of this check means each of fields 1 to 32 arrived at least once with its
      // expected type.
      if (!isset_is_online)
        throw new TProtocolException(TProtocolException.INVALID_DATA);
    }

    /// <summary>
    /// Emits fields in ID order, 1 to 32 unconditionally and 33 only when flagged. A
    /// default-constructed instance therefore writes EventId 120, Attempt_state_id 3, zeros
    /// elsewhere, and whatever Attempt_id holds.
    /// </summary>
    public void Write(Thrift.Protocol.TProtocol oprot) {
      // The struct name goes to the protocol; Read never checks it.
      TStruct struc = new TStruct("EventBoardStateFinish");
      oprot.WriteStructBegin(struc);
      // A single TField is reused for every field. Each block reassigns Name, Type and ID before
      // WriteFieldBegin, so dropping one of those assignments would carry over the previous
      // field's value.
      TField field = new TField();
      // The ID and type written here must match the case and type test in Read. The name is not
      // used by Read.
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
      field.Name = "attempt_id";
      // TType.String here pairs with the TType.String test in Read's case 7. Changing one without
      // the other would make Read skip the field and then throw.
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(Attempt_id);
      oprot.WriteFieldEnd();
      field.Name = "timestamp";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Timestamp);
      oprot.WriteFieldEnd();
      field.Name = "attempt_state_id";
      field.Type = TType.I32;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Attempt_state_id);
      oprot.WriteFieldEnd();
      field.Name = "finish_type";
      field.Type = TType.I32;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      // The enum goes out as its underlying int, and Read casts it back.
      oprot.WriteI32((int)Finish_type);
      oprot.WriteFieldEnd();
      field.Name = "final_score";
      field.Type = TType.I32;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Final_score);
      oprot.WriteFieldEnd();
      field.Name = "stars";
      field.Type = TType.I32;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Stars);
      oprot.WriteFieldEnd();
      field.Name = "moves";
      field.Type = TType.I32;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Moves);
      oprot.WriteFieldEnd();
      field.Name = "invalid_moves";
      field.Type = TType.I32;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Invalid_moves);
      oprot.WriteFieldEnd();
      field.Name = "booster_moves";
      field.Type = TType.I32;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Booster_moves);
      oprot.WriteFieldEnd();
      field.Name = "destroyed_blockers";
      field.Type = TType.I32;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Destroyed_blockers);
      oprot.WriteFieldEnd();
      field.Name = "shuffles";
      field.Type = TType.I32;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Shuffles);
      oprot.WriteFieldEnd();
      field.Name = "sub_goal_set";
      field.Type = TType.I32;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Sub_goal_set);
      oprot.WriteFieldEnd();
      field.Name = "objective_1";
      field.Type = TType.I32;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Objective_1);
      oprot.WriteFieldEnd();
      field.Name = "objective_2";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Objective_2);
      oprot.WriteFieldEnd();
      field.Name = "objective_3";
      field.Type = TType.I32;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Objective_3);
      oprot.WriteFieldEnd();
      field.Name = "objective_4";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Objective_4);
      oprot.WriteFieldEnd();
      field.Name = "creature_uses";
      field.Type = TType.I32;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Creature_uses);
      oprot.WriteFieldEnd();
      field.Name = "creature_clicks";
      field.Type = TType.I32;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Creature_clicks);
      oprot.WriteFieldEnd();
      field.Name = "creature_charges";
      field.Type = TType.I32;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Creature_charges);
      oprot.WriteFieldEnd();
      field.Name = "hints";
      field.Type = TType.I32;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Hints);
      oprot.WriteFieldEnd();
      field.Name = "hint_moves";
      field.Type = TType.I32;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Hint_moves);
      oprot.WriteFieldEnd();
      field.Name = "active_playtime";
      field.Type = TType.I32;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Active_playtime);
      oprot.WriteFieldEnd();
      field.Name = "total_playtime";
      field.Type = TType.I32;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Total_playtime);
      oprot.WriteFieldEnd();
      field.Name = "lives";
      field.Type = TType.I32;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Lives);
      oprot.WriteFieldEnd();
      field.Name = "time_to_live";
      field.Type = TType.I32;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Time_to_live);
      oprot.WriteFieldEnd();
      field.Name = "is_online";
      field.Type = TType.I32;
      field.ID = 32;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(Is_online);
      oprot.WriteFieldEnd();
      // Mirrors the optional handling in Read. When the flag is false, field 33 is absent and a
      // reader leaves its PlatformId untouched.
      if (__isset.platformId) {
        field.Name = "platformId";
        field.Type = TType.I32;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlatformId);
        oprot.WriteFieldEnd();
      }
      // The terminator that ends Read's field loop. Without it, a reader would try to parse the
      // next bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists every property in ID order, with PlatformId only when flagged. Each label, the first
    /// included, starts with ", ", so a default instance begins "EventBoardStateFinish(, EventId:
    /// 120, PlayerId: 0".
    /// </summary>
    public override string ToString() {
      System.Text.StringBuilder __sb = new System.Text.StringBuilder("EventBoardStateFinish(");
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
      __sb.Append(", Attempt_id: ");
      // StringBuilder.Append with a null string appends nothing, so a null Attempt_id shows as an
      // empty value after its label.
      __sb.Append(Attempt_id);
      __sb.Append(", Timestamp: ");
      __sb.Append(Timestamp);
      __sb.Append(", Attempt_state_id: ");
      __sb.Append(Attempt_state_id);
      __sb.Append(", Finish_type: ");
      // Goes through Append(object), so a defined enum value prints as its member name and an
      // undefined one as its number.
      __sb.Append(Finish_type);
      __sb.Append(", Final_score: ");
      __sb.Append(Final_score);
      __sb.Append(", Stars: ");
      __sb.Append(Stars);
      __sb.Append(", Moves: ");
      __sb.Append(Moves);
      __sb.Append(", Invalid_moves: ");
      __sb.Append(Invalid_moves);
      __sb.Append(", Booster_moves: ");
      __sb.Append(Booster_moves);
      __sb.Append(", Destroyed_blockers: ");
      __sb.Append(Destroyed_blockers);
      __sb.Append(", Shuffles: ");
      __sb.Append(Shuffles);
      __sb.Append(", Sub_goal_set: ");
      __sb.Append(Sub_goal_set);
      __sb.Append(", Objective_1: ");
      __sb.Append(Objective_1);
      __sb.Append(", Objective_2: ");
      __sb.Append(Objective_2);
      __sb.Append(", Objective_3: ");
      __sb.Append(Objective_3);
      __sb.Append(", Objective_4: ");
      __sb.Append(Objective_4);
      __sb.Append(", Creature_uses: ");
      __sb.Append(Creature_uses);
      __sb.Append(", Creature_clicks: ");
      __sb.Append(Creature_clicks);
      __sb.Append(", Creature_charges: ");
      __sb.Append(Creature_charges);
      __sb.Append(", Hints: ");
      __sb.Append(Hints);
      __sb.Append(", Hint_moves: ");
      __sb.Append(Hint_moves);
      __sb.Append(", Active_playtime: ");
      __sb.Append(Active_playtime);
      __sb.Append(", Total_playtime: ");
      __sb.Append(Total_playtime);
      __sb.Append(", Lives: ");
      __sb.Append(Lives);
      __sb.Append(", Time_to_live: ");
      __sb.Append(Time_to_live);
      __sb.Append(", Is_online: ");
      __sb.Append(Is_online);
      // The same condition Write uses, so the text shows field 33 exactly when it would be
      // serialized.
      if (__isset.platformId) {
        __sb.Append(", PlatformId: ");
        __sb.Append(PlatformId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
