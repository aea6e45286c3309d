/*
 * Registers the level's goals with the goals tracker and sets up the game mode each goal needs.
 * The data is an array of goal objects. Each known name adds one evaluator and records its mode in
 * BoardDataModel.Goal, so when there are several goals the last one processed is kept.
 */
using Newtonsoft.Json;
using UnityEngine;


public class LevelGoalsParser : JsonLevelParser
{
    
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }
    
    [Inject]
    public IGoalsTracker GoalsTracker { get; set; }
    
    [Inject]
    public strange.extensions.injector.api.IInjectionBinder InjectionBinder { get; set; }
    
    [Inject]
    public IWaterGameModeManager WaterGameModeManager { get; set; }

    [Inject]
    public SwirlGameModeManager SwirlGameModeManager { get; set; }

	[Inject]
	public BoardSystems BoardSystems { get; set; }
    
    /// <summary>
    /// Counts pieces of the SpreadPiece group currently on the board. The smash goal uses this
    /// count instead of the JSON goalValue, so the layout must already be placed.
    /// </summary>
    private int GetChocolateCount()
    {
        int result = 0;
        foreach (BoardPieceVO piece in BoardDataModel.BoardVo.PieceList)
        {
            if (piece.BalancingPieceVo.Group == PieceGroupEnum.SpreadPiece)
            {
                result++;
            }
        }

        return result;
    }

    private uint GetBeetleCount ()
    {
		uint result = 0;
		foreach (BoardPieceVO piece in this.BoardDataModel.BoardVo.PieceList) {
			if (piece.BalancingPieceVo.Group == PieceGroupEnum.CollectPiece) {
				result ++;
			}
		}
        return result;
    }
    
    public struct Goal
    {
        public string name;
        public int goalValue;
        public int crystalsOnBoardInitially;
    }
    
    
    public override void Parse(string text)
    {
        Goal[] goals = JsonConvert.DeserializeObject<Goal[]>(text);
        
        foreach (Goal goal in goals)
        {
            // Unrecognised goal names are ignored.
            switch (goal.name)
            {
                case "splash":
                    WaterGameModeManager.Initialize();
                    GoalsTracker.Track(new ConnectOrbsGoal((uint) goal.goalValue), 0);
                    BoardDataModel.Goal = LevelGoalEnum.Splash;
                    break;
                case "collect":
                    GoalsTracker.Track(new CollectBeetlesGoal((uint)goal.goalValue), 0);
                    BoardDataModel.Goal = LevelGoalEnum.Collect;
                    break;
                case "smash":
                    GoalsTracker.Track(new EatGoal(GetChocolateCount()), 0);
                    
                    // The manager is bound as a singleton before GetInstance, so Init runs on the
                    // same instance that later injections of EatGameModeManager receive.
                    InjectionBinder.Bind<EatGameModeManager>().ToSingleton();
                    
                    InjectionBinder.GetInstance<EatGameModeManager>().Init();
                    BoardDataModel.Goal = LevelGoalEnum.Smash;
                    
                    break;
                case "swirl":
                    // If a SwirlGoal is already tracked, return leaves Parse entirely, so goals
                    // after this one in the array are not processed.
                    if (GoalsTracker.GetEvaluator <SwirlGoal>() != null)
                    {
                        return;
                    }
                    
                    GoalsTracker.Track(new SwirlGoal(goal.goalValue), 0);
                    BoardDataModel.Goal = LevelGoalEnum.Swirl;
                    
                    BoardSystems.Add(SwirlGameModeManager);
                    break;
            }
        }
    }
}
