/*
 * Console commands that change the running board: forcing a win or loss, allowing swaps that make
 * no match, loading a level from pasted text, changing the move limit, setting every booster count
 * and forcing a shuffle. Each handler works only through injected models, signals and the
 * injection binder, or through the global game-state manager.
 */
using System;
using com.elroria.cyleNor;
using Opencoding.CommandHandlerSystem;
using strange.extensions.injector.api;

public class BoardCheats : CheatsBase
{
    public BoardCheats()
    {
    }
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public EndLevelSignal EndLevelSignal { get; set; }

    [Inject]
    public IInjectionBinder InjectionBinder { get; set; }

    [Inject]
    public SaveBoardProgressSignal SaveBoardProgressSignal { get; set; }

    [Inject]
    public IPlayerDataModel PlayerDataModel { get; set; }

    [Inject]
    public UpdateBoosterStateSignal UpdateBoosterStateSignal { get; set; }

    [Inject]
    public ShuffleBoardSignal ShuffleBoardSignal { get; set; }

    [CommandHandler( Description = "Win current level" )]
    private void winLevel()
    {
	    // The score is written before the save signal is dispatched so the saved progress already
	    // holds it, and only after that is the win state pushed.
	    BoardDataModel.CurrentScore = 1000002;
        SaveBoardProgressSignal.Dispatch();
        GameStatesManager.GetInstance().Push(GameStates.WinGame);
    }

    [CommandHandler( Description = "Lose current level" )]
    private void loseLevel()
    {
        GameStatesManager.GetInstance().Push(GameStates.LoseGame);
    }

    [CommandHandler( Description = "Move pieces freely, even if they do not create a valid match" )]
    private void freemoves( bool freeMoves )
    {
        CheatConstants.IllegalMovementsEnabled = freeMoves;
    }

    [CommandHandler( Description = "Load pasted level (clipboard)" )]
    private void cb( string level )
    {
        // Unbinding first lets the JSON loader replace whichever loader is currently bound to
        // ILevelLoader.
        InjectionBinder.Unbind<ILevelLoader>();
        InjectionBinder.Bind<ILevelLoader>().To<JsonLevelLoader>().ToSingleton();

        // The value object is bound only once, so repeated cb calls reuse the same cross-context
        // singleton instead of binding it again.
        if ( InjectionBinder.GetBinding<LevelLoaderVO>() == null )
        {
            InjectionBinder.Bind<LevelLoaderVO>().ToSingleton().CrossContext();
        }

        LevelLoaderVO levelLoaderVo = InjectionBinder.GetInstance<LevelLoaderVO>();
        levelLoaderVo.LevelLoaderType = LevelLoaderType.Clipboard;
        levelLoaderVo.Clipboard = level;

        // The loader type and pasted text are set before the level is ended, so whatever handles
        // the end of the level finds them already in place.
        EndLevelSignal.Dispatch();
    }

    [CommandHandler( Description = "Set current moves count" )]
    private void moves( int movesCount )
    {
        // Moves already made are cleared too, so movesCount applies from a zero count rather than
        // on top of moves already used.
        BoardDataModel.MovesMade = 0;
        BoardDataModel.MovesMax = movesCount;
    }

    [CommandHandler( Description = "Update all booster counts" )]
    private void setBoosters( int boostersCount )
    {
        foreach ( var booster in PlayerDataModel.Boosters.Boosters.Values )
        {
            booster.Count = boostersCount;
            // The last argument is true only for a positive count; for example, setBoosters 0
            // sends false for every booster.
            UpdateBoosterStateSignal.Dispatch( new BoosterStateVO( booster.Kind, false, booster.Count, boostersCount > 0 ) );
        }
    }

    [CommandHandler(Description = "Shuffles the board!")]
    private void forceShuffle()
    {
        ShuffleBoardSignal.Dispatch();
    }


}
