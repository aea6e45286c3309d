/*
 * Destroys the operation's Piece through IPieceOperations, lock handling included; a null piece
 * leaves the operation doing nothing.
 */
using strange.extensions.injector.api;

public class DestroyPieceOperation : BoardOperation
{
    [Inject]
    public IPieceOperations PieceOperations { get; set; }

    public DestroyPieceOperation()
        : base()
    {
    }

    public override void Execute()
    {
        if (Piece != null)
        {
            PieceOperations.DestroyPiece(Piece);
        }
    }
}
