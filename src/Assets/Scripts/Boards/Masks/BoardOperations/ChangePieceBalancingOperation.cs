/*
 * Swaps a piece's balancing definition for the one attached under BalancingPiece and refreshes the
 * piece's display. Line pieces get a random orientation. Collect pieces, pieces without an entity
 * and pieces already playing a destroy clip are left unchanged.
 */
using strange.extensions.injector.api;
using UnityEngine;

public class ChangePieceBalancingOperation : BoardOperation
{
    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }

    [Inject]
    public BoardBalancingModel BoardBalancingModel { get; set; }
    
    public ChangePieceBalancingOperation()
        : base()
    {
    }

    public override void Execute()
    {
        GameObject pieceEntity = Piece != null ? BoardEntityFactory.GetEntityByName(Piece.Name) : null;        
        var balancingPiece = TryGet<BalancingPieceVO>(BoardOperationAttachableEnum.BalancingPiece);

        if (balancingPiece != null && (balancingPiece.Group == PieceGroupEnum.VerticalLinePiece || balancingPiece.Group == PieceGroupEnum.HorizontalLinePiece))
        {
            // Random.Range with int bounds excludes the maximum, so this yields 0 or 1. That gives
            // an even chance of a horizontal or vertical line in the same color, whichever line
            // group was attached.
            var group = (PieceGroupEnum)(Random.Range(0, 2) == 0 ? PieceGroupEnum.HorizontalLinePiece : PieceGroupEnum.VerticalLinePiece);
            balancingPiece = BoardBalancingModel.GetPieceByGroupAndColor(group, balancingPiece.Color);
        }

        if (Piece != null
            && pieceEntity != null
            && balancingPiece != null
            && Piece.BalancingPieceVo.Group != PieceGroupEnum.CollectPiece
            && Piece.Animation != PieceAnimationClip.Destroy
            && Piece.Animation != PieceAnimationClip.DestroyImmediate)
        {
            Piece.BalancingPieceVo = balancingPiece;
            pieceEntity.GetComponent<PieceDisplay>().SetBoardPiece(Piece);
        }
    }
}
