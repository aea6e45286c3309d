/*
 * Shows the level objectives over the board. Enter sets the board state to ShowingObjective,
 * retains that state and opens the objective floater; closing the floater releases the hold and
 * pops back to the board.
 */
using Com.ElroRia.CasualUI;

internal class ObjectiveState : InjectableState
{
    public ObjectiveState(StackStateMachine<GameStates> stateMachine) : base(GameStates.GameObjectives, stateMachine)
    {
    }

    [Inject] 
    public IBoardStateManager BoardStateManager { get; set; }
    
    public override void Enter()
    {
        Inject<BoardContext>();
        BoardStateManager.CurrentState = BoardStateEnum.ShowingObjective;
        BoardStateManager.Retain(BoardStateEnum.ShowingObjective);
        CreateDialog();
    }

    private void CreateDialog()
    {
        OpenDialogVO dialogVo = new OpenDialogVO("ObjectiveFloater", new UIFloaterPropertyVO(), OnClose);
        CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVo);
    }

    public override void Update()
    {
        
    }

    public void OnClose()
    {
        // Release mirrors the Retain made in Enter.
        BoardStateManager.Release(BoardStateEnum.ShowingObjective);
        Pop();
    }

    public override void Exit()
    {
        
    }
}
