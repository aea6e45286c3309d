/// <summary>
/// Trigger type strings matched against each XML trigger's triggerId and used as keys in
/// DialogTriggerModel; only level_finish and level_lose get extra parameters in the parser.
/// </summary>
public class DialogTriggerEnum
{
	public const string GAME_START = "game_start";
	public const string LEVEL_FINISH = "level_finish";
    public const string LEVEL_LOSE = "level_lose";
    public const string LEVEL_LOSE_LEVELMAP = "level_lose_levelmap";
    public const string LEVEL_WIN = "level_win";
    public const string WON_LAST_LEVEL = "won_last_level";
    public const string EPISODE_FINISH = "episode_finish";
    public const string CREATURE_UNLOCK = "creature_unlock";
    public const string CREATURE_EVOLVE = "creature_evolve";

	public const string OUT_OF_LIVES = "out_of_lives";
}
