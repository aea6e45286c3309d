/*
 * Stores player data in the shared Preferences store: scalar values as ints, and the booster and
 * tutorial collections as Json.NET strings through SaveData and LoadData. LoadPlayerData fills
 * each scalar that has no stored key with a new-player default. ClearPlayerData deletes every key
 * that LoadPlayerData reads. SavePlayerData ends with Preferences.Save, while ClearPlayerData does
 * not call Save itself.
 */
namespace Pz.Contexts.GameDataContext.Data.Local
{
    using UnityEngine;
    using Newtonsoft.Json;
    using com.elroria.ggLog;
    using common = com.elroria.puzzlerone.common;

    /// <summary>
    /// Implementation of ISaveService using PlayerPrefs.
    /// </summary>
    public class SaveService : ISaveService
    {
        #region ISaveService implementation
        /// <summary>
        /// Writes all six keys that LoadPlayerData reads, then saves once at the end.
        /// </summary>
        public void SavePlayerData(PlayerDataVo playerDataVo)
        {
            common.preferences.Preferences.SetInt(PersistenceConstants.HardcurrencyId, playerDataVo.hardCurrency);
            common.preferences.Preferences.SetInt(PersistenceConstants.LivesId, playerDataVo.lives);
            // lastLife is a uint stored as an int, and LoadPlayerData casts it back to uint, so
            // values up to int.MaxValue round-trip unchanged.
            common.preferences.Preferences.SetInt(PersistenceConstants.DateTimeId, (int)playerDataVo.lastLife);
            common.preferences.Preferences.SetInt(PersistenceConstants.InfiniteLivesId, playerDataVo.infiniteLivesTimeStamp);

            SaveData(playerDataVo.Boosters, PersistenceConstants.BoostersDataId);
            SaveData(playerDataVo.Tutorials, PersistenceConstants.TutorialsDataId);

            common.preferences.Preferences.Save();
        }

        /// <summary>
        /// Reads player data from PlayerPrefs. Values that are not stored yet
        /// are filled with defaults for a new player.
        /// </summary>
        public PlayerDataVo LoadPlayerData()
        {
            var playerDataVo = new PlayerDataVo();

            if (common.preferences.Preferences.HasKey(PersistenceConstants.HardcurrencyId))
            {
                playerDataVo.hardCurrency = common.preferences.Preferences.GetInt(PersistenceConstants.HardcurrencyId, 0);
            }
            else
            {
                playerDataVo.hardCurrency = PuzzlerGameConstants.INITIAL_HC;
            }
            if (common.preferences.Preferences.HasKey(PersistenceConstants.LivesId))
            {
                playerDataVo.lives = common.preferences.Preferences.GetInt(PersistenceConstants.LivesId, 0);
            }
            else
            {
                // Start with 5 lives for new player
                playerDataVo.lives = 5;
            }
            if (common.preferences.Preferences.HasKey(PersistenceConstants.DateTimeId))
            {
                playerDataVo.lastLife = (uint)common.preferences.Preferences.GetInt(PersistenceConstants.DateTimeId, 0);
            }
            else
            {
                // A new player's last-life timestamp starts at the current time, taken from
                // TimeStampUtil.
                playerDataVo.lastLife = (uint) TimeStampUtil.GetCurrentTime();
            }

            // When LoadData gives null, the booster block below builds the starting set.
            playerDataVo.Boosters = LoadData<BoostersData>(PersistenceConstants.BoostersDataId);

            if (common.preferences.Preferences.HasKey(PersistenceConstants.InfiniteLivesId))
            {
                playerDataVo.infiniteLivesTimeStamp = common.preferences.Preferences.GetInt(PersistenceConstants.InfiniteLivesId, 0);
            }
            else
            {
                playerDataVo.infiniteLivesTimeStamp = 0;
				// Writes the 0 default back to preferences at once; this method does not call
				// Preferences.Save.
				common.preferences.Preferences.SetInt(PersistenceConstants.InfiniteLivesId, playerDataVo.infiniteLivesTimeStamp);
            }

            // For new player data, set initial booster count
            if (playerDataVo.Boosters == null)
            {
                playerDataVo.Boosters = new BoostersData();
                // For example, a new player gets four BoosterData entries, one each for Hammer,
                // Swap, Cross and Star, each with only Kind set.
                var BoosterKindEnums = new BoosterKindEnum[] {
                    BoosterKindEnum.Hammer,
                    BoosterKindEnum.Swap,
                    BoosterKindEnum.Cross,
                    BoosterKindEnum.Star
                };
                foreach (var kind in BoosterKindEnums)
                {
                    playerDataVo.Boosters[kind] = new BoosterData { Kind = kind };
                }
            }

            // A null result from LoadData becomes an empty TutorialsData.
            playerDataVo.Tutorials = LoadData<TutorialsData>(PersistenceConstants.TutorialsDataId) ??
                               new TutorialsData();

            return playerDataVo;
        }

        /// <summary>
        /// Deletes the same six keys that SavePlayerData writes, so every HasKey check in
        /// LoadPlayerData falls to its default.
        /// </summary>
        public void ClearPlayerData()
        {
            common.preferences.Preferences.DeleteKey(PersistenceConstants.DateTimeId);
            common.preferences.Preferences.DeleteKey(PersistenceConstants.LivesId);
            common.preferences.Preferences.DeleteKey(PersistenceConstants.HardcurrencyId);
            common.preferences.Preferences.DeleteKey(PersistenceConstants.BoostersDataId);
            common.preferences.Preferences.DeleteKey(PersistenceConstants.TutorialsDataId);
            common.preferences.Preferences.DeleteKey(PersistenceConstants.InfiniteLivesId);
        }

        #endregion
        #region Generic data

        /// <summary>
        /// Only sets the string; SavePlayerData calls Preferences.Save after using it.
        /// </summary>
        public void SaveData<T>(T data, string dataId)
        {
            var jsonString = JsonConvert.SerializeObject(data);
            common.preferences.Preferences.SetString(dataId, jsonString);
        }

        /// <summary>
        /// Returns default(T) when deserialization throws; the exception message is logged under
        /// STARTUP and not rethrown.
        /// </summary>
        public T LoadData<T>(string dataId)
        {
            T results = default(T);
            var jsonString = common.preferences.Preferences.GetString(dataId, string.Empty);
            if (jsonString != null)
            {
                try
                {
                    results = JsonConvert.DeserializeObject<T>(jsonString);
                }
                catch (System.Exception ex)
                {
                    GGLog.Log(ex.Message, LogMessageType.STARTUP);
                }
            }
            return results;
        }

        public void ClearData(string dataId)
        {
            common.preferences.Preferences.DeleteKey(dataId);
        }

        #endregion
    }
}
