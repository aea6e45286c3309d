/*
 * Gathers the common fields attached to tracking events: ids, device, platform, store, connection,
 * time and locale values. Most are recomputed on each read from Unity's Application, SystemInfo
 * and Time or from injected models, and several return fixed numbers. Only SessionId and
 * AccountHash keep state. The session id is drawn once per instance, while the account hash is
 * persisted through Preferences and survives restarts. PlayerId, Gnip, Language and DeviceId
 * dereference injected members, so they need injection done first.
 */
using System;
using UnityEngine;
using Elroria.Core.Tracking;
using com.elroria.puzzlerone.common.preferences;
using Core.Net;
using static Core.Net.ConnectionSettings;
using DeviceType = Elroria.Core.Tracking.DeviceType;

public class TrackingSharedDataModel
{
    private const string PrefAccountHash = "accountHash";

    /// <summary>
    /// Zero marks an id not yet drawn; SessionId fills it on first read.
    /// </summary>
    private long _sessionId = 0;

    /// <summary>
    /// One instance is created per model and handed out by every read of CampaignVars.
    /// </summary>
    private CampaignVars DEFAULT_CAMPAIGN_VARS = new CampaignVars();

    public TrackingSharedDataModel()
    {
    }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public LocalizationManager LocalizationManager { get; set; }

    [Inject]
    public INetworkHandler NetworkHandler { get; set; }

    [Inject]
    public ISessionModel SessionModel { get; set; }

    public int TimeStamp
    {
        get
        {
            return TimeStampUtil.GetCurrentTime();
        }
    }

    public int ExternalNetworkId
    {
        get
        {
            return 1;
        }
    }

    public string UserExternalUserId
    {
        get
        {
            return 1.ToString();
        }
    }

    public int PlayerId
    {
        get
        {
            // With no credentials the id falls back to 1, which also becomes the last part of
            // Gnip.
            if (this.PlayerDataModel.PelsaliaPlayerCredentials != null)
            {
                return (int)this.PlayerDataModel.PelsaliaPlayerCredentials.PlayerId;
            }

            return 1;
        }
    }

    public int PreMergePlayerId { get; set; }

    public int InstanceId
    {
        get
        {
            return 1;
        }
    }

    public int NetworkId
    {
        get
        {
            return 1;
        }
    }

    public int GameId
    {
        get
        {
            return 28;
        }
    }

    public int ZoneId
    {
        get
        {
            return 1;
        }
    }

    public int SessionInSeconds
    {
        get
        {
            // Time.time counts seconds since the app started, truncated here to whole seconds, so
            // 12.9 becomes 12.
            return (int)Time.time;
        }
    }

    public long SessionId
    {
        get
        {
            // A draw that leaves the id at 0 is not kept, and the next read draws again. The
            // product is computed in float, so the id has only about 24 bits of precision. For
            // example, a draw of 0.5 gives about 4.61e18.
            if (_sessionId <= 0) _sessionId = (long)Math.Floor(BoardRandomHelper.GetRandomFloat() * 9223372036854775807f);
            return _sessionId;
        }
    }

    public bool IsNewAccount
    {
        get
        {
            return false;
        }
    }

    public string DeviceId
    {
        get
        {
            // A missing device id becomes an empty string rather than null.
            return SessionModel.UniqueDeviceId != null ? SessionModel.UniqueDeviceId : string.Empty;
        }
    }

    public PlatformType PlatformId
    {
        get
        {
            // Platforms other than Android and iPhone, the editor included, report UNKNOWN.
            PlatformType platformType = PlatformType.UNKNOWN;
            switch (Application.platform)
            {
                case RuntimePlatform.Android:
                    {
                        platformType = PlatformType.ANDROID;
                        break;
                    }
                case RuntimePlatform.IPhonePlayer:
                    {
                        platformType = PlatformType.IOS;
                        break;
                    }
            }
            return platformType;
        }
    }

    public int Date
    {
        get
        {
            DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Whole seconds since the Unix epoch in UTC. For example, one day after the epoch
            // gives 86400.
            return (int)(DateTime.UtcNow - epochStart).TotalSeconds;
        }
    }

    public int IpLong
    {
        get
        {
            return 0;
        }
    }

    public bool IsOnline
    {
        get
        {
            return true;
        }
    }

    public int DistributorId
    {
        get
        {
            return 0;
        }
    }

    public string Language
    {
        get
        {
            // The code is lowercased, so "EN" becomes "en".
            return LocalizationManager.LanguageCode.ToLower();
        }
    }

    public string Referrer
    {
        get
        {
            return "unknown";
        }
    }

    public int TimeZone
    {
        get
        {
            // Only the Hours part of the offset is kept, so +05:30 gives 5 and -03:30 gives -3.
            return System.TimeZone.CurrentTimeZone.GetUtcOffset(System.DateTime.Now).Hours;
        }
    }

    public string WebsiteId
    {
        get
        {
            return string.Empty;
        }
    }

    public int ClientVersion
    {
        get
        {
            return BuildConstants.BuildVersion;
        }
    }

    public int VersionDate
    {
        get
        {
            return 1230764400;
        }
    }

    public string OsVersion
    {
        get
        {
            // Falls back to "0" when Unity reports no OS string; Os below returns the same value.
            return SystemInfo.operatingSystem ?? "0";
        }
    }

    public string Os
    {
        get
        {
            return SystemInfo.operatingSystem ?? "0";
        }
    }

    public string ProductModel
    {
        get
        {
            return SystemInfo.deviceModel;
        }
    }

    public string ProductName
    {
        get
        {
            // Android reports the hardware model here, and other platforms report the device's
            // user-facing name.
            if (Application.platform == RuntimePlatform.Android)
                return ProductModel;
            return SystemInfo.deviceName;
        }
    }

    public int DavlikHeapSize
    {
        get
        {
            // Returns Unity's system memory size, which is in megabytes.
            return SystemInfo.systemMemorySize;
        }
    }

    public string Gnip
    {
        get
        {
            // Joins the fixed game, network and instance ids with the player id. For example,
            // player 12345 gives "28-1-1-12345", and no credentials give "28-1-1-1".
            return GameId + "-" + NetworkId + "-" + InstanceId + "-" + PlayerId;
        }
    }

    public int AccountHash
    {
        get
        {
            // A stored hash is returned as is. Only the first read ever computes one, and it is
            // saved at once so later reads and app restarts return the same number.
            if (Preferences.HasKey(PrefAccountHash)) return Preferences.GetInt(PrefAccountHash);

            // Adds a random 0 to 999999 scaled draw to the timestamp. For example, a timestamp of
            // 1000 with a draw of 0.25 gives 1000 + 249999 = 250999.
            int hash = TimeStamp + ((int)(BoardRandomHelper.GetRandomFloat() * 999999));
            Preferences.SetInt(PrefAccountHash, hash);
            Preferences.Save();
            return hash;
        }
    }

    public StoreType StoreType
    {
        get
        {
            // Starts as GOOGLEPLAY, so every platform other than iPhone, the editor included,
            // reports GOOGLEPLAY.
            StoreType ret = StoreType.GOOGLEPLAY;
            if (Application.platform == RuntimePlatform.Android)
            {
                ret = StoreType.GOOGLEPLAY;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                ret = StoreType.ITUNES;
            }
            return ret;
        }
    }

    public DeviceType DeviceType
    {
        get
        {
            DeviceType ret = DeviceType.UNKNOWN;
            if (Application.platform == RuntimePlatform.Android)
            {
                ret = DeviceType.ANDROID_PHONE;
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // The match is on a substring of the model string: "iPad" is checked first, then
                // "iPod", and every other iOS model counts as IPHONE.
                if (SystemInfo.deviceModel.Contains("iPad"))
                {
                    ret = DeviceType.IPAD;
                }
                else if (SystemInfo.deviceModel.Contains("iPod"))
                {
                    ret = DeviceType.IPOD;
                }
                else
                {
                    ret = DeviceType.IPHONE;
                }
            }
            return ret;
        }
    }

    public ConnectionType ConnectionTypeId
    {
        get
        {
            // Only carrier data maps to MOBILE3G. No connection, LAN and any unlisted status all
            // report WIFI.
            ConnectionType ret = ConnectionType.WIFI;
            switch (Reachability.InternetReachability)
            {
                case NetworkReachabilityStatus.ReachableViaCarrierDataNetwork:
                    ret = ConnectionType.MOBILE3G;
                    break;
                case NetworkReachabilityStatus.ReachableViaLocalAreaNetwork:
                    ret = ConnectionType.WIFI;
                    break;
                case NetworkReachabilityStatus.NotReachable:
                    ret = ConnectionType.WIFI;
                    break;
            }
            return ret;
        }
    }

    public CampaignVars CampaignVars
    {
        get
        {
            return DEFAULT_CAMPAIGN_VARS;
        }
    }
}
