/*
 * Gathers the operations attached to every tile in a cell's stack, bottom to top, and runs them as
 * one stack. It falls back to the piece's position when only a piece was given. Blocker pieces
 * other than orbs suppress all of them.
 */
using strange.extensions.injector.api;

public class GetAttachedOperations : BoardOperationStack
{
	[Inject]
	public BoardDataModel BoardDataModel { get; set; }

	public GetAttachedOperations()
		: base()
	{
	}

	public override BoardOperationPriorityEnum Priority
	{
		get { return BoardOperationPriorityEnum.GetAttachedOperations; }
	}

	public override void Execute()
	{
		if (!HasPosition && Piece != null)
		{
			Position = Piece.Position;
		}

		if (HasPosition)
		{
			Point operationPosition = Position;
			BoardTileVO boardTileVo = BoardDataModel.BoardVo.GetTileAt(operationPosition);

			while (boardTileVo != null)
			{
				if (boardTileVo.AttachedOperation != null)
				{
					// The clones keep the state they were attached with, and they are added after
					// Position was set, so this stack's position is not pushed onto them.
					AddOperation(boardTileVo.AttachedOperation.Clone());
				}

				boardTileVo = boardTileVo.TopTile;
			}
			
			var piece = Piece ?? BoardDataModel.BoardVo.GetPieceAtTile(Position);
			if (piece != null
				&& piece.BalancingPieceVo.PieceType == PieceTypeEnum.BlockerPiece
				&& piece.BalancingPieceVo.Group != PieceGroupEnum.OrbPiece)
			{
				Operations.Clear();
			}
		}

		base.Execute();
	}
}
