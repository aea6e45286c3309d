/// <summary>
/// Persists player data and any typed data under string ids, with load and clear calls.
/// </summary>
public interface ISaveService
{
    void SavePlayerData(PlayerDataVo playerDataVo);

    PlayerDataVo LoadPlayerData();

    void ClearPlayerData();
    void SaveData<T>(T data, string dataId);
    T LoadData <T>(string dataId);
    void ClearData (string dataId);
}
