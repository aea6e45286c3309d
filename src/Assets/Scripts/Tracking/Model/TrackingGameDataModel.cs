/*
 * Holds per-attempt tracking state beside injected level and player models; PlayerLevel queries
 * the player model on each read.
 */
using System;

public class TrackingGameDataModel
{
    [Inject]
    public ILevelDataModel LevelDataModel { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    public String AttemptId { get; set; }

    public int LiveOnGameStart { get; set; }

    public int LastTutorialStateId { get; set; }

    public bool DoDetailedTracking { get; set; }

    public int PlayerLevel
    {
        get
        {
            return PlayerDataModel.GetCurrentLevel();
        }
    }

    /// <summary>
    /// Runs after injection, so detailed tracking starts switched on.
    /// </summary>
    [PostConstruct]
    public void Init()
    {
        DoDetailedTracking = true;
    }
}
