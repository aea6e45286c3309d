using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Offlinebatch;
using com.elroria.ggLog;
using Pz.Contexts.GameDataContext.Data.Local;

/// <summary>
/// Keeps the messages that wait for the offline batch (START_LEVEL, FINISH_LEVEL, USE_BOOSTER)
/// in a file, so they survive a restart until the server has taken them.
/// </summary>
public class CacheService : ICacheService
{
    private static readonly string CacheFilePath = PersistenceConstants.PERSISTENT_FILE_PATH + "/OfflineCommands.json";

    private List<OfflineCommand> _commands;

    public CacheService()
    {
        _commands = PersistentFileService.LoadData<List<OfflineCommand>>(CacheFilePath) as List<OfflineCommand>
            ?? new List<OfflineCommand>();
    }

    public void CacheServerMessage(int commandType, byte[] message)
    {
        _commands.Add(new OfflineCommand { CommandId = commandType, Request = message });
        PersistentFileService.SaveData(CacheFilePath, _commands);
        GGLog.Log("Cached message " + commandType + ", " + _commands.Count + " in cache", LogMessageType.NETWORK);
    }

    public void ClearCache()
    {
        _commands = new List<OfflineCommand>();
        PersistentFileService.ClearData(CacheFilePath);
    }

    public List<OfflineCommand> ReadCacheMessage()
    {
        return _commands;
    }

    public bool ContainsCachedData()
    {
        return _commands.Count > 0;
    }
}
