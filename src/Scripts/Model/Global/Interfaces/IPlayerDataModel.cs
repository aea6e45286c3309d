/*
 * Contract for player state: lives and their cooldown, hard currency, boosters, tutorials,
 * Facebook info, per-level progress and lifetime value, plus calls that save or clear it. Level
 * data can be set one record at a time or as a list, and read back by ordinal.
 */
using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Common;

public interface IPlayerDataModel {

    int maxLives { get; }
    int livesCooldown { get; }
    bool infiniteLives { get; }
    int lives { get; set; }
    int hardcurrency { get; set; }
    bool HasLives { get; }
    uint lastLife { get; set; }
    int infiniteLivesTimeStamp { get; set; }
    int purchaseRequestBundleId { get; set; }
    int purchaseRequestAmount { get; set; }
    BoostersData Boosters { get; set; }
    TutorialsData Tutorials { get; set; }
    UserInfoFacebookDataVO UserInfoFacebookDataVo { get; set; }

    void SetPlayerData(PlayerDataVo playerDataVo);
    LevelDataVo GetLevelDataByOrdinal(int ordinal) ;
    void SetLevelData(LevelDataVo levelDataVo);
    void SetLevelData(List<LevelDataVo> levlDataVos);
	List<LevelDataVo> GetLevelData();
    int GetCurrentLevel();
    void ClearPlayerProgress();
    void SavePlayerData();
	PlayerCredential PelsaliaPlayerCredentials {get; set; }
    void SetUserLifeTimeValue(long lifetimeValue, bool isLoginValue);
    /// <summary>
    /// When the flag is omitted, this reads the value that was stored with isLoginValue set to
    /// false.
    /// </summary>
    long GetUserLifeTimeValue(bool useLoginValue = false);
    void SaveUsedBoosterImedit();
}
