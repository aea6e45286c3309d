using UnityEngine;
using com.elroria.ggLog;
using Facebook.MiniJSON;
using Com.ElroRia.CasualUI;

/// <summary>
/// The lives timer. While lives are under the maximum, a life comes back every livesCooldown seconds, counted from
/// lastLife (when the count started: a life spent from full lives, or the server's LivesCounterStartTimestamp).
/// Run once a frame: it gains the lives that are due, sends the seconds until the next life through UpdatedLifeSignal
/// each time they change (once a second) and at once when lives change from elsewhere, and keeps changed lives and
/// hard currency with the save service.
/// </summary>
public class LivesManager
{
    public const string OfflineLifeRegenEndTime = "offlineLifeRegenEndTime";

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public UpdatedLifeSignal UpdatedLifeSignal { get; set; }

    private int _lives;

    private int _hardcurrency;

    private int _cooldown;

    [PostConstruct]
    public void Init()
    {
        _lives = PlayerDataModel.lives;
        _hardcurrency = PlayerDataModel.hardcurrency;
    }

    public void Update()
    {
        int now = TimeStampUtil.GetCurrentTime();
        if (PlayerDataModel.lives >= PlayerDataModel.maxLives)
        {
            // full: the count for the next life starts when one is spent
            PlayerDataModel.lastLife = (uint)now;
        }
        else if (now - (int)PlayerDataModel.lastLife >= PlayerDataModel.livesCooldown)
        {
            // Counts only whole cooldowns since lastLife. For example, a cooldown of 1800 with
            // 4000 seconds elapsed gives 2 lives.
            int gained = (now - (int)PlayerDataModel.lastLife) / PlayerDataModel.livesCooldown;
            // Capped at maxLives. When the cap is hit, the next Update sees full lives and resets
            // lastLife to now.
            PlayerDataModel.lives = System.Math.Min(PlayerDataModel.lives + gained, PlayerDataModel.maxLives);
            // Advances by whole cooldowns only, so the leftover seconds (400 in the example) keep
            // counting toward the next life.
            PlayerDataModel.lastLife += (uint)(gained * PlayerDataModel.livesCooldown);
            GGLog.Log("Lives regenerated: " + PlayerDataModel.lives, LogMessageType.OPERATIONS);
        }

        int cooldown = TimeStampUtil.GetSecondsTill((int)PlayerDataModel.lastLife + PlayerDataModel.livesCooldown);
        // Compares against the copies from Init or the last save, so each outside change is saved
        // only once.
        bool changed = PlayerDataModel.lives != _lives || PlayerDataModel.hardcurrency != _hardcurrency;
        if (changed)
        {
            _lives = PlayerDataModel.lives;
            _hardcurrency = PlayerDataModel.hardcurrency;
            PlayerDataModel.SavePlayerData();
        }
        // A change always dispatches, even at full lives. Otherwise the countdown is only sent
        // while lives are below the maximum.
        if (changed || (cooldown != _cooldown && PlayerDataModel.lives < PlayerDataModel.maxLives))
        {
            _cooldown = cooldown;
            UpdatedLifeSignal.Dispatch(cooldown);
        }
    }
}
