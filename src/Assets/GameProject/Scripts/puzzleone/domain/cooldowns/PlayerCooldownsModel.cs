/*
 * Holds per-player invite and life-request cooldown end times in memory, keyed by platform player
 * id, plus one friend-gate cooldown end time that is also written to Preferences so it outlives
 * the session. The Has checks compare stored end times with the current time through
 * TimeStampUtil, and Reset clears only the in-memory state.
 */
using System.Collections.Generic;
using com.elroria.ggLog;
using com.elroria.puzzlerone.common.preferences;

public class PlayerCooldownsModel
{
    private readonly Dictionary<string, int> _inviteCooldowns = new Dictionary<string, int>();
    private readonly Dictionary<string, int> _requestLifeCooldowns = new Dictionary<string, int>();
    private uint _friendGateCooldown;

    public void SetInviteCooldown(string platformPlayerId, int endTimeStamp)
    {
        // Overwrites any earlier end time for the same player; no entry means no cooldown.
        _inviteCooldowns[platformPlayerId] = endTimeStamp;
    }

    public void SetRequestLifeCooldown(string platformPlayerId, int endTimeStamp)
    {
        _requestLifeCooldowns[platformPlayerId] = endTimeStamp;
    }

    public void SetFriendGateCooldown(uint endTimeStamp)
    {
        _friendGateCooldown = endTimeStamp;

        //Solving persistence problems: save information in Preference
        Preferences.SetInt("friendGateCooldown", (int)endTimeStamp);
        Preferences.Save();
    }

    public Dictionary<string, int> GetAllInviteCooldowns()
    {
        // Returns the live dictionary, so changes made by the caller change the model.
        return _inviteCooldowns;
    }

    public Dictionary<string, int> GetAllRequestLifeCooldowns()
    {
        return _requestLifeCooldowns;
    }

    /// <summary>
    /// Returns the time in seconds when the cooldown will end or 0 if cooldown date is not yet set.
    /// </summary>
    /// <returns>unix time in seconds</returns>
    public uint GetFriendGateCoolDown()
    {
        uint result = 0;

        // After a restart the field is 0, so the saved preference is used; the same holds after
        // Reset, which leaves the preference in place.
        if (_friendGateCooldown > 0)
        {
            result = _friendGateCooldown;
        }
        else if(Preferences.HasKey("friendGateCooldown"))
        {
            result = (uint)Preferences.GetInt("friendGateCooldown", 0);
        }

        GGLog.Log("FRIEND_GATE_COOLDOWN_IN_SEC: " + result, LogMessageType.UI);
        return result;
    }

    public bool HasInviteCooldown(string platformPlayerId)
    {
        if (_inviteCooldowns.ContainsKey(platformPlayerId))
        {
            // True only while GetSecondsTill reports time left; an expired entry stays stored but
            // counts as no cooldown.
            return (TimeStampUtil.GetSecondsTill(_inviteCooldowns[platformPlayerId]) > 0);
        }
        return false;
    }

    public bool HasRequestLifeCooldown(string platformPlayerId)
    {
        if (_requestLifeCooldowns.ContainsKey(platformPlayerId))
        {
            return (TimeStampUtil.GetSecondsTill(_requestLifeCooldowns[platformPlayerId]) > 0);
        }
        return false;
    }

    public void Reset()
    {
        _inviteCooldowns.Clear();
        _requestLifeCooldowns.Clear();
        // The saved friendGateCooldown preference is kept, so GetFriendGateCoolDown still returns
        // it after this.
        _friendGateCooldown = 0;
    }

    public void DebugCoolDownData()
    {
        foreach (var cooldeown in _inviteCooldowns)
        {
            GGLog.Log("cooldeown: " + cooldeown.Key + " : " + cooldeown.Value, LogMessageType.NETWORK);
        }
    }
}
