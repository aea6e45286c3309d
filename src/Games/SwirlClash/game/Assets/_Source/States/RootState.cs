/*
 * Root of the state stack: the constructor starts loading the Root scene asynchronously with a
 * false flag, and Enter delegates to Resume, so the welcome screen dialog opens on first entry and
 * on every return to this state.
 */
using Com.ElroRia.CasualUI;

internal class RootState : State<GameStates>
{
    public RootState(StackStateMachine<GameStates> stateMachine) : base(GameStates.Root, stateMachine)
    {
        SceneLoader.GetInstance().LoadSceneAsync("Root", OnSceneLoaded,false);
    }

    protected void DestroySelector()
    {
        
    }

    public override void Enter()
    {
        Resume();
    }

    public override void Resume()
    {
        OpenDialogVO  dialogVO = new OpenDialogVO("WelcomeScreenDialog", new UIWindowPropertyVO(),true);
        CasualUIManager.Instance.CreateWindowFromDescriptor(dialogVO);
    }

    public override void Update()
    {
        
    }

    public override void Suspend()
    {
        
    }

    public override void Exit()
    {
        
    }

    private void OnSceneLoaded()
    {
    }
}
