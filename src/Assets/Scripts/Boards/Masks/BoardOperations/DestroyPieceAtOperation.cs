/*
 * Destroys whatever sits at the operation's Position through IPieceOperations; it does nothing
 * until a position has been set.
 */
using strange.extensions.injector.api;
public class DestroyPieceAtOperation : BoardOperation
{
    [Inject]
    public IPieceOperations PieceOperations { get; set; }

    public DestroyPieceAtOperation()
        : base()
    {
    }

    public override void Execute()
    {
        if (HasPosition)
        {
            PieceOperations.DestroyPiece(Position);
        }
    }
}
