/*
 * Static environment settings: server address and port, life regeneration and message cooldown
 * timing, SDK debug switches, social and store identifiers, and store links.
 */
using UnityEngine;

public class EnvironmentConstants
{
	public static int[] FacebookIds = new int[4] { 2, 1, 3, 0 };

	/// <summary>
	/// Read from PuzzlerGameConstants once, when this class is first initialised, so later writes
	/// to that field are not seen here.
	/// </summary>
	public static string GameServerAddressIp = PuzzlerGameConstants.LIVE_SERVER_LOADBALANCER;

	public static int GameServerAddressPort = PuzzlerGameConstants.SERVER_PORT;

	/// <summary>
	/// Computed once during type initialisation with the argument true and read-only afterwards.
	/// </summary>
	public static readonly int SecondsToGainLife = PuzzlerGameConstants.getLifeRegenerationSeconds(true);

	public static float SOCKET_RELIABILITY_TIMEOUT = 5f;

	public static bool TUNE_SDK_DEBUG = false;

	public static bool NANIGANS_SDK_DEBUG = false;

	/// <summary>
	/// Takes the fourth entry of FacebookIds, which is 0; it is declared after the array, so
	/// textual initialisation order makes the array ready when this runs.
	/// </summary>
	public static int FacebookIndex = FacebookIds[3];

	public static readonly bool UNLIMITED_LIVES = false;

	public static readonly bool HARD_CURRENCY_ENABLED = true;

	public static readonly int SendMessageCooldownSeconds = PuzzlerCoreConstants.getSendMessageCooldownSeconds(true);

	public const bool useTestPELSALIATrackingInstanceId = false;

	public const int PELSALIATrackingGameId = 28;

	public const string EnvironmentId = "p";

	public const string FacebookLifeObjectId = "FACEBOOK_LIFE_OBJECT_ID";

	public const string FacebookGateObjectId = "FACEBOOK_GATE_OBJECT_ID";

	public const string iTunesAppId = "ITUNES_APP_ID";

	public const string assetBundlesPath = "live";

	public const string GoogleStoreUrl = "market://details?q=pname:com.elroria.sunnysmash/";

	public const string AppleStoreUrl = "https://itunes.apple.com/us/app/sunny-smash/idITUNES_APP_ID?ls=1&mt=8";

	public const string GraphObjectsFacebookPath = "Config/Facebook/graphObjectsFacebook";

	public const string FacebookStoryCompleteLevel = "me/sunnysmash:complete";
}
