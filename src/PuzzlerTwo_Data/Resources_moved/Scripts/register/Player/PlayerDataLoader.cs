using UnityEngine;
/**
 * Loads the basic player data from the save service into the player data model.
 */
public class PlayerDataLoader : IPlayerDataLoader
{
    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public ISaveService SaveService { get; set; }

    /**
     * Load the basic player data from saveservice. The playerdata will get saved again, when new
     * playerdata is there. (or on demand).
     */
    public void Load()
    {
        // Overwrites the model with the saved values. If this runs after LivesManager.Init, its
        // first Update treats the loaded lives and currency as a change and saves them.
        PlayerDataVo loadPlayerData = SaveService.LoadPlayerData();
        PlayerDataModel.hardcurrency = loadPlayerData.hardCurrency;
        PlayerDataModel.lives = loadPlayerData.lives;
        PlayerDataModel.lastLife = loadPlayerData.lastLife;
        PlayerDataModel.infiniteLivesTimeStamp = loadPlayerData.infiniteLivesTimeStamp;
		PlayerDataModel.Boosters = loadPlayerData.Boosters;
        PlayerDataModel.Tutorials = loadPlayerData.Tutorials;
    }
}
