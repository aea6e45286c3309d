using System.Collections.Generic;
using Com.Elroria.Echaplatformserver.Protobuf.Common;

/// <summary>
/// The player's values while the game runs: hard currency, lives, boosters, tutorials and the level progress
/// (one LevelDataVo per won level). The save service stores them; the server's credentials come with LINK_PLATFORM.
/// </summary>
public class PlayerDataModel : IPlayerDataModel
{
    private List<LevelDataVo> _levelData = new List<LevelDataVo>();

    private long _userLifeTimeValue;

    private long _loginUserLifeTimeValue;

    [Inject]
    public ISaveService SaveService { get; set; }

    public PlayerDataModel()
    {
        PelsaliaPlayerCredentials = new PlayerCredential();
    }

    public int maxLives
    {
        get { return PuzzlerGameConstants.MAX_LIVES; }
    }

    public int livesCooldown
    {
        get { return EnvironmentConstants.SecondsToGainLife; }
    }

    public bool infiniteLives
    {
        get { return infiniteLivesTimeStamp > TimeStampUtil.GetCurrentTime(); }
    }

    public int lives { get; set; }

    public int hardcurrency { get; set; }

    public bool HasLives
    {
        get { return lives > 0 || infiniteLives; }
    }

    public uint lastLife { get; set; }

    public int infiniteLivesTimeStamp { get; set; }

    public int purchaseRequestBundleId { get; set; }

    public int purchaseRequestAmount { get; set; }

    public BoostersData Boosters { get; set; }

    public TutorialsData Tutorials { get; set; }

    public UserInfoFacebookDataVO UserInfoFacebookDataVo { get; set; }

    public PlayerCredential PelsaliaPlayerCredentials { get; set; }

    public void SetPlayerData(PlayerDataVo playerDataVo)
    {
        hardcurrency = playerDataVo.hardCurrency;
        lives = playerDataVo.lives;
        lastLife = playerDataVo.lastLife;
        infiniteLivesTimeStamp = playerDataVo.infiniteLivesTimeStamp;
        Boosters = playerDataVo.Boosters;
        Tutorials = playerDataVo.Tutorials;
    }

    /// <summary>
    /// The stored progress of a level; a level not won yet gets an empty one (no score, no stars).
    /// </summary>
    public LevelDataVo GetLevelDataByOrdinal(int ordinal)
    {
        return _levelData.Find(data => data.Ordinal == ordinal) ?? new LevelDataVo { Ordinal = ordinal };
    }

    public void SetLevelData(LevelDataVo levelDataVo)
    {
        int index = _levelData.FindIndex(data => data.Ordinal == levelDataVo.Ordinal);
        if (index >= 0)
        {
            _levelData[index] = levelDataVo;
        }
        else
        {
            _levelData.Add(levelDataVo);
        }
    }

    public void SetLevelData(List<LevelDataVo> levlDataVos)
    {
        _levelData = levlDataVos;
    }

    public List<LevelDataVo> GetLevelData()
    {
        return _levelData;
    }

    /// <summary>
    /// The level to play next: the one after the highest won level.
    /// </summary>
    public int GetCurrentLevel()
    {
        int highestOrdinal = 0;
        foreach (LevelDataVo levelDataVo in _levelData)
        {
            if (levelDataVo.Ordinal > highestOrdinal)
            {
                highestOrdinal = levelDataVo.Ordinal;
            }
        }
        return highestOrdinal + 1;
    }

    public void ClearPlayerProgress()
    {
        _levelData = new List<LevelDataVo>();
    }

    public void SavePlayerData()
    {
        SaveService.SavePlayerData(new PlayerDataVo
        {
            hardCurrency = hardcurrency,
            lives = lives,
            lastLife = lastLife,
            infiniteLivesTimeStamp = infiniteLivesTimeStamp,
            Boosters = Boosters,
            Tutorials = Tutorials
        });
    }

    public void SetUserLifeTimeValue(long lifetimeValue, bool isLoginValue)
    {
        if (isLoginValue)
        {
            _loginUserLifeTimeValue = lifetimeValue;
        }
        else
        {
            _userLifeTimeValue = lifetimeValue;
        }
    }

    public long GetUserLifeTimeValue(bool useLoginValue = false)
    {
        return useLoginValue ? _loginUserLifeTimeValue : _userLifeTimeValue;
    }

    /// <summary>
    /// A used booster is saved at once, so closing the game does not give it back.
    /// </summary>
    public void SaveUsedBoosterImedit()
    {
        SavePlayerData();
    }
}
