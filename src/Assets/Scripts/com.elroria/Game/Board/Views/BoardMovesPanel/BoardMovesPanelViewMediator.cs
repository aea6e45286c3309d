/*
 * Keeps the moves panel in sync with the board. On each moves change it pushes the moves left to
 * the view, and it shows the last-hurrah animation only while that state is Active.
 */
using strange.extensions.mediation.impl;

public class BoardMovesPanelViewMediator : Mediator
{
	[Inject]
	public BoardMovesPanelView View { get; set; }

    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public MovesChangedSignal MovesChangedSignal { get; set; }

    [Inject]
    public LastHurrahStateChangedSignal LastHurrahStateChangedSignal { get; set; }

    public override void OnRegister() {

        MovesChangedSignal.AddListener(OnMovesChanged);
        LastHurrahStateChangedSignal.AddListener(OnLastHurrahStateChanged);

        View.Construct();
    }

    public override void OnRemove() {
        // Both listeners are removed together, and only when the injected moves signal is present.
        if (MovesChangedSignal != null) {

            MovesChangedSignal.RemoveListener(OnMovesChanged);
            LastHurrahStateChangedSignal.RemoveListener(OnLastHurrahStateChanged);
        }
    }

    private void OnMovesChanged() {
        // For example, MovesMax 20 and MovesMade 15 leaves 5 moves.
        int movesLeft = BoardDataModel.MovesMax - BoardDataModel.MovesMade;
        View.UpdateView(movesLeft);
    }

    public void OnLastHurrahStateChanged(LastHurrahStateEnum state) {
        View.PlayLastHurrahAnimation(state == LastHurrahStateEnum.Active);
    }
}
