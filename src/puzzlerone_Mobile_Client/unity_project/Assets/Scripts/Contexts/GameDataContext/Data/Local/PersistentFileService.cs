/*
 * Reads and writes JSON files with Json.NET. Level progression has its own pair of methods, which
 * wrap the list in a LevelDataVoWrapper and use the Levels.json path. The generic methods take any
 * path and type. The load methods return null instead of throwing when a file is missing or
 * unreadable, and the generic save and clear methods log failures instead of throwing.
 */
namespace Pz.Contexts.GameDataContext.Data.Local
{
    using System.Collections.Generic;
    using System.IO;
    using UnityEngine;
    using Newtonsoft.Json;
    using com.elroria.ggLog;

    /// <summary>
    /// Service for saving and loading data on file, security is not guaranteed though.
    /// </summary>
    public class PersistentFileService
    {
        public static void SaveProgressionJson(List<LevelDataVo> levelDataVos)
        {
            // Wrapping gives the file a root object, for example
            // {"LevelData":[{"Ordinal":1,"Score":1200,"Stars":3}]}, which LoadPlayerProgression
            // reads back as the same wrapper.
            var wrappedData = new LevelDataVoWrapper { LevelData = levelDataVos };
            var json = JsonConvert.SerializeObject(wrappedData);

            // There is no try block here, so an IO error reaches the caller, unlike in SaveData.
            File.WriteAllText(PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH, json);
            Debug.Log("Saved player progression: " + PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH);
        }

        public static List<LevelDataVo> LoadPlayerProgression()
        {
            var path = PersistenceConstants.PLAYER_LEVEL_PROGRESSION_FILE_PATH;
            if (File.Exists(path))
            {
                Debug.Log("File found: " + path);

                LevelDataVoWrapper levelDataVoWrapper = null;
                try
                {
                    string json = File.ReadAllText(path);
                    levelDataVoWrapper = JsonConvert.DeserializeObject<LevelDataVoWrapper>(json);
                }
                catch (System.Exception ex)
                {
                    Debug.LogWarning("Could not load player progression: " + ex.Message);
                }

                // Null covers both a caught read or parse error and JSON that deserializes to
                // nothing; callers such as LoadLocalDataCommand must handle a null result.
                if (levelDataVoWrapper == null)
                {
                    Debug.LogWarning("Could not find usable data in json.");
                    return null;
                }

                Debug.Log("Loaded player progression: " + levelDataVoWrapper);

                // Can still be null if the JSON has no LevelData property.
                return levelDataVoWrapper.LevelData;
            }

            Debug.Log("File not found: " + path);

            return null;
        }

        #region Generic data

        public static void SaveData<T>(string path, T data)
        {
            try
            {
                var json = JsonConvert.SerializeObject(data);
                File.WriteAllText(path, json);
                GGLog.Log("Saved data: " + path, LogMessageType.FILELOADING);

            }
            catch (System.Exception ex)
            {
                GGLog.LogWarning("Could not save data: " + ex.Message.ToString(), LogMessageType.FILELOADING);
            }


        }

        /// <summary>
        /// Returns the result as object, so callers cast it back to T; null means a missing file or
        /// a failed read.
        /// </summary>
        public static object LoadData<T>(string path)
        {
            if (File.Exists(path))
            {
                try
                {
                    var json = File.ReadAllText(path);
                    var data = JsonConvert.DeserializeObject<T>(json);
                    GGLog.Log("Loaded data: " + path, LogMessageType.FILELOADING);
                    return data;
                }
                catch (System.Exception ex)
                {
                    // After this warning, execution falls through to the not-found warning below
                    // and also returns null.
                    GGLog.LogWarning("Could not load data: " + ex.Message.ToString(), LogMessageType.FILELOADING);
                }
            }
            GGLog.LogWarning("File not found: " + path, LogMessageType.FILELOADING);
            return null;
        }

        public static void ClearData(string path)
        {
            try
            {
                // Deleting a path that does not exist does nothing; any exception is logged, not
                // thrown.
                if (File.Exists(path))
                {
                    File.Delete(path);
                    GGLog.Log("Deleted file: " + path, LogMessageType.FILELOADING);
                }
            }
            catch (System.Exception ex)
            {
                GGLog.LogWarning("Something went wrong while deleting file: " + ex.Message.ToString(), LogMessageType.FILELOADING);
            }
        }

        #endregion
    }
}
