/*
 * Turns a tap on a board tile into an action. In Idle, or while the Swap booster is active, the
 * first tap focuses a piece and the second tap decides what happens. An adjacent tap in the same
 * row or column dispatches a switch, and a charged creature is moved toward the tap if enough open
 * tiles lie that way. The focus is cleared after every second tap. While any other booster is
 * active, the tap applies that booster at the tapped position.
 */
using DG.Tweening;
using Helpers;
using strange.extensions.command.impl;
using UnityEngine;

public class TapOnBoardCommand : Command
{
    [Inject] public Point Position { get; set; }
    [Inject] public BoardDataModel BoardDataModel { get; set; }
	[Inject] public CreatureTappedSignal CreatureTappedSignal { get; set; }
    [Inject] public IPieceOperations PieceOperations { get; set; }
    [Inject] public IBoostersManager BoostersManager { get; set; }
    [Inject] public IScoreSystem ScoreSystem { get; set; }
	[Inject] public SwitchPiecesSignal SwitchPiecesSignal { get; set; }
	[Inject] public BoardEntityFactory BoardEntityFactory { get; set; }
	[Inject] public ICreatureManager CreatureManager { get; set; }

	public override void Execute()
	{
	    // Null when the tile holds no piece.
	    BoardPieceVO tappedPiece = BoardDataModel.BoardVo.GetPieceAtTile(Position);

	    bool boosterSwitch = BoardDataModel.CurrentState == BoardStateEnum.UsingBooster &&
                             BoostersManager.ActiveBooster == BoosterKindEnum.Swap;

		if (BoardDataModel.CurrentState == BoardStateEnum.Idle || boosterSwitch)
		{
		    // With the destroy cheat on and no booster swap active, a tap destroys the piece
		    // instead of selecting it.
		    if(CheatConstants.DestroyPieceOnTap && !boosterSwitch)
            {
                PieceOperations.DestroyPiece(tappedPiece);
            }
		    else
		    {
		        if (tappedPiece != null && tappedPiece.BalancingPieceVo.IsCreature())
		        {
		            CreatureTappedSignal.Dispatch();
		        }

		        if (BoardDataModel.FocusedPiece == null)
		        {
		            if (tappedPiece != null)
		            {
		                // Locked pieces cannot be focused, except creatures.
		                if (!tappedPiece.Locked || tappedPiece.BalancingPieceVo.IsCreature())
		                {
		                    BoardDataModel.FocusedPiece = tappedPiece;
		                }
		            }
		        }
		        else
		        {
		            // Diagonal taps fail this test and only clear the focus.
		            bool rowColumnMovement = BoardDataModel.FocusedPiece.Position.X == Position.X ||
		                                     BoardDataModel.FocusedPiece.Position.Y == Position.Y;
		            if (rowColumnMovement)
		            {
		                // The helper's distance rounded to an int; a switch needs exactly 1.
		                int destinationTiles = Mathf.RoundToInt(
		                    BoardHelper.GetDistance(BoardDataModel.FocusedPiece.Position, Position));

		                if (BoardDataModel.FocusedPiece.BalancingPieceVo.IsCreature() && CreatureManager.Charged)
		                {
		                    int indexColumn = Position.X - BoardDataModel.FocusedPiece.Position.X;
		                    int indexRow = Position.Y - BoardDataModel.FocusedPiece.Position.Y;

		                    // Clamping turns the offset into a one-tile step: focused (2, 3) and
		                    // tap (2, 6) give offset (0, 3) and step (0, 1).
		                    int indexColumnLimit = Mathf.Clamp(indexColumn, -1, 1);
		                    int indexRowLimit = Mathf.Clamp(indexRow, -1, 1);

		                    var neighboursInMovementDirection = new System.Collections.Generic.List<Point>();
		                    CreatureManager.MovesPossibleTo(new Point(indexColumnLimit, indexRowLimit),
		                        neighboursInMovementDirection);

		                    int cntPossibleNeighbours = neighboursInMovementDirection.Count;
		                    // Move is called with the one-tile step only when at least as many
		                    // tiles are possible in that direction as the tap's rounded distance.
		                    if (cntPossibleNeighbours >= destinationTiles)
		                    {
		                        CreatureManager.Move(new Point(indexColumnLimit, indexRowLimit));
		                    }
		                }
		                else if (tappedPiece == BoardDataModel.FocusedPiece && CheatConstants.DestroyPieceOnTap)
		                {
		                    PieceOperations.DestroyPiece(tappedPiece);
		                }
		                else if (tappedPiece != null)
		                {
		                    if (!tappedPiece.Locked || tappedPiece.BalancingPieceVo.IsCreature())
		                    {
		                        if (destinationTiles == 1)
		                        {
		                            ScoreSystem.ResetCount();

		                            SwitchPiecesVO switchPieces = new SwitchPiecesVO
		                            {
		                                SwitchedPiece = BoardDataModel.FocusedPiece,
		                                RelatedPiece = tappedPiece
		                            };
		                            SwitchPiecesSignal.Dispatch(switchPieces);
		                        }
		                    }
		                }
		            }

		            // Runs after every second tap, whether or not an action was taken, so the next
		            // tap starts a new selection.
		            BoardDataModel.FocusedPiece = null;
		        }
		    }
		}
	    else if (BoardDataModel.CurrentState == BoardStateEnum.UsingBooster)
	    {
	        // Any other booster takes the tapped position directly, with no focusing.
	        BoostersManager.UseBooser(BoostersManager.ActiveBooster, Position);
	    }
	}
}
