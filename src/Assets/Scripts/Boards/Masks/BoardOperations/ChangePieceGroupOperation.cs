/*
 * Changes a piece's group while keeping its color and redraws its GameObject, unless the piece has
 * no entity or is already being destroyed.
 */
using strange.extensions.injector.api;
using UnityEngine;

public class ChangePieceGroupOperation : BoardOperation
{
	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	public ChangePieceGroupOperation()
		: base()
	{
	}

	public override void Execute()
	{
		GameObject pieceEntity = Piece != null ? BoardEntityFactory.GetEntityByName(Piece.Name) : null;

		// Without a Group key, TryGet would return the enum's default group, so the key must be
		// present.
		if (Piece != null && pieceEntity != null && ContainsKey(BoardOperationAttachableEnum.Group) && Piece.Animation != PieceAnimationClip.Destroy && Piece.Animation != PieceAnimationClip.DestroyImmediate)
		{
			var group = TryGet<PieceGroupEnum>(BoardOperationAttachableEnum.Group);

			Piece.BalancingPieceVo =
				BoardDataModel.BoardBalancingModel.GetPieceByGroupAndColor(
					group, Piece.BalancingPieceVo.Color);

			pieceEntity.GetComponent<PieceDisplay>().SetBoardPiece(Piece);
		}
	}
}
