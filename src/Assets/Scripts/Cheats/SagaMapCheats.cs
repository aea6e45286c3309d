using Opencoding.CommandHandlerSystem;
using Pz.Contexts.GameDataContext.Signals;

public class SagaMapCheats : CheatsBase
{
    [Inject]
    public ResetGameSignal ResetGameSignal { get; set; }

    [CommandHandler( Description = "Reset the game: progress, stats and the session" )]
    private void resetGame()
    {
        ResetGameSignal.Dispatch();
    }
}
