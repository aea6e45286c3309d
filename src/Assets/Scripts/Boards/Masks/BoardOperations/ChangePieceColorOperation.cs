/*
 * Recolors a piece while keeping its group, by looking up the balancing definition for that group
 * and color and redrawing the piece's GameObject. Pieces without an entity or already being
 * destroyed are skipped.
 */
using strange.extensions.injector.api;
using UnityEngine;

public class ChangePieceColorOperation : BoardOperation
{
	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	public ChangePieceColorOperation()
		: base()
	{
	}

	public override void Execute()
	{
		GameObject pieceEntity = Piece != null ? BoardEntityFactory.GetEntityByName(Piece.Name) : null;

		// The Color key is required because TryGet would otherwise return the enum's default
		// value.
		if (Piece != null && pieceEntity != null && ContainsKey(BoardOperationAttachableEnum.Color) && Piece.Animation != PieceAnimationClip.Destroy && Piece.Animation != PieceAnimationClip.DestroyImmediate)
		{
			var color = TryGet<PieceColorEnum>(BoardOperationAttachableEnum.Color);

			Piece.BalancingPieceVo =
				BoardDataModel.BoardBalancingModel.GetPieceByGroupAndColor(
					Piece.BalancingPieceVo.Group, color);

			pieceEntity.GetComponent<PieceDisplay>().SetBoardPiece(Piece);
		}
	}
}
