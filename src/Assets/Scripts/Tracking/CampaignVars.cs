/*
 * Holds campaign attribution values behind read-only properties. Strings start empty and numbers
 * at zero. No member of the class writes these fields after construction, so every getter returns
 * those starting values and Initialized stays false. initialize logs the passed value object's
 * client class name, context and data, then reports an error when the data is null.
 */
using System;
using UnityEngine;

public class CampaignVars
{
    public const string DEFAULT_DELIMITER = ";";
    private int partnerId = 0;
    private string channelId;
    private string trafficSource;
    private int creative;
    private string placement;
    private string keyword;
    private string network;
    private int lp;
    private int aid;
    private int camp;
    private int adgr;
    private string matchType;
    private string lang;
    private string country;
    private string nid;
    private string dateOfBirth;
    private string gclid;
    /// <summary>
    /// Starts false, and no member of this class assigns it, so Initialized reports false.
    /// </summary>
    private bool initialized = false;

    /// <summary>
    /// String fields start as String.Empty so callers get "" rather than null; int fields keep
    /// their default of 0.
    /// </summary>
    public CampaignVars()
    {
        channelId = String.Empty;
        trafficSource = String.Empty;
        placement = String.Empty;
        keyword = String.Empty;
        network = String.Empty;
        matchType = String.Empty;
        lang = String.Empty;
        country = String.Empty;
        nid = String.Empty;
        dateOfBirth = String.Empty;
        gclid = String.Empty;
    }

    public int PartnerId
    {
        get
        {
            return partnerId;
        }
    }

    public string ChannelId
    {
        get
        {
            return channelId;
        }
    }

    public string TrafficSource
    {
        get
        {
            return trafficSource;
        }
    }

    public int Creative
    {
        get
        {
            return creative;
        }
    }

    public string Placement
    {
        get
        {
            return placement;
        }
    }

    public string Keyword
    {
        get
        {
            return keyword;
        }
    }

    public string Network
    {
        get
        {
            return network;
        }
    }

    public int Lp
    {
        get
        {
            return lp;
        }
    }

    public int Aid
    {
        get
        {
            return aid;
        }
    }

    public int Camp
    {
        get
        {
            return camp;
        }
    }

    public int Adgr
    {
        get
        {
            return adgr;
        }
    }

    public string MatchType
    {
        get
        {
            return matchType;
        }
    }

    public string Lang
    {
        get
        {
            return lang;
        }
    }

    public string Country
    {
        get
        {
            return country;
        }
    }

    public string Nid
    {
        get
        {
            return nid;
        }
    }

    public string DateOfBirth
    {
        get
        {
            return dateOfBirth;
        }
    }

    public string Gclid
    {
        get
        {
            return gclid;
        }
    }

    public bool Initialized
    {
        get
        {
            return initialized;
        }
    }

    /// <summary>
    /// The first log line dereferences campaignVarsVo, so a null argument throws a
    /// NullReferenceException before the data check is reached.
    /// </summary>
    public void initialize(CampaignVarsVO campaignVarsVo)
    {

        Debug.Log("Client: " + campaignVarsVo.ClientObjectClassName + ", context: " + campaignVarsVo.ContextDescription + ", vars: " + campaignVarsVo.Data);

        // The check runs after the log line, so a null Data still gets logged first, with nothing
        // printed after "vars: ".
        if (campaignVarsVo.Data == null)
        {
            Debug.LogError("Campaign Vars are Null!");
            return;
        }
    }
}
