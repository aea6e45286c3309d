/*
 * Holds the keys used for preference storage and the file paths under Unity's persistent data
 * folder. The invites and request-life keys name sections inside the cooldown JSON stored under
 * LocalStorageKey, not separate entries.
 */
namespace Pz.Contexts.GameDataContext.Data.Local
{
	using UnityEngine;

    /// <summary>
    /// Keys used with the save service.
    /// </summary>
	public class PersistenceConstants
	{
		public const string LocalStorageKey = "PLAYER_COOLDOWN_DATA";
		public const string LocalStorageKeyInvites = "INVITES";
		public const string LocalStorageKeyRequestLife = "REQUEST_LIFE";
        public const string DateTimeId = "playerData_lastLife";
        public const string LivesId = "playerData_lives";
        public const string HardcurrencyId = "playerData_hardcurrency";
        public const string BoostersDataId = "playerData_boostersData";
        public const string TutorialsDataId = "playerData_tutorialsData";
        public const string InfiniteLivesId = "playerData_inviniteLives";
        public const string FacebookConnectedRewardReceived = "FacebookConnectedRewardReceived";

        /// <summary>
        /// Read once when the class is first used; the paths below are built from it, so
        /// Levels.json lands at that folder plus /Levels.json.
        /// </summary>
        public static readonly string PERSISTENT_FILE_PATH = Application.persistentDataPath;

		public static readonly string PERSISTENT_FILE_PATH_SDCARD = "/mnt/sdcard/Android/data";

        public static readonly string SPLITRUN_FILE_PATH = PERSISTENT_FILE_PATH + "/Splitrun";
		
		public static readonly string PLAYER_LEVEL_PROGRESSION_FILE_PATH = PERSISTENT_FILE_PATH + "/Levels.json";
    }
}
