/*
 * Holds the outcome of a finished level: victory, previous and new score, stars, finish state, a
 * creature id and the level state, all as plain settable properties.
 */
using Pz.Protobuf.Raw.Client.Puzzlergame.Game.Finishlevel;
using Pz.Protobuf.Raw.Client.Puzzlercore.Levelstate;

/// <summary>
/// Data representation of results.
/// </summary>
public class BoardLevelResultVO
{
    public BoardLevelResultVO()
    {
    }

    public bool Victory { get; set; }
    public int PreviousScore { get; set; }
    public int Score { get; set; }
    public int Stars { get; set; }
    public FinishLevelRequest.LevelFinishState LevelFinishState { get; set; }
    public string CreatureId { get; set; }
    public LevelState LevelState { get; set; }
}
