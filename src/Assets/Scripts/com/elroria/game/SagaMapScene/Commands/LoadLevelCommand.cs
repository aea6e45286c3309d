/*
 * Prepares and starts a level from the map. It sends one-time tracking events for levels 1 to 3,
 * records the level as last played, and fills the shared LevelLoaderVO with a JSON load request
 * for the injected name and id. It then moves the state stack to Board, pushing from Root or
 * replacing the current state otherwise.
 */
using strange.extensions.command.impl;
using UnityEngine;

public class LoadLevelCommand : Command
{
    [Inject]
    public string LevelName { get; set; }

    [Inject]
    public int LevelId { get; set; }

    [Inject]
    public LevelLoaderVO LevelLoaderVo { get; set; }

    [Inject]
    public LevelMapProgressHelper LevelMapProgressHelper { get; set; }

    [Inject]
    public TrackFirstInstanceSignal TrackFirstInstanceSignal { get; set; }

    public override void Execute()
    {
        // Track start of level 1
        if (LevelId == 1)
        {
            // Only ids 1, 2 and 3 send a tracking event; every other level skips tracking.
            TrackFirstInstanceSignal.Dispatch("LEVEL1_PLAYBTN_CLICKED");
        }
        // Track start of level 2
        else if (LevelId == 2)
        {
            TrackFirstInstanceSignal.Dispatch("LEVEL2_PLAYBTN_CLICKED");
        }
        // Track start of level 3
        else if (LevelId == 3)
        {
            TrackFirstInstanceSignal.Dispatch("LEVEL3_PLAYBTN_CLICKED");
        }

        // This is set before the state change, so the progress helper already names this level
        // when the board starts.
        LevelMapProgressHelper.LastPlayedLevel = LevelId;

        LevelLoaderVo.LevelLoaderType = LevelLoaderType.Json;
        LevelLoaderVo.Name = LevelName;
        LevelLoaderVo.Id = LevelId;

        //Push the Board state and context only if not already in it
        if(GameStatesManager.GetInstance().currentState == GameStates.Root)
        {
            // From Root the Board state is pushed on top. From any other state, such as the saga
            // map, that state is replaced.
            GameStatesManager.GetInstance().Push(GameStates.Board);
        }
        else
        {
            GameStatesManager.GetInstance().ReplaceWith(GameStates.Board);
        }
    }
}
