/*
 * Sends dust tiles flying from the effect's origin to each listed position, and once the animation
 * ends adds each one as a layer on the board tile at its position.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SpreadDustEffect : BaseBoardEffect
{
	[Inject]
	public IBoardOperationFactory BoardOperationFactory { get; set; }

	[Inject]
	public IPieceOperations PieceOperations { get; set; }

	[Inject]
	public BoardEntityFactory BoardEntityFactory { get; set; }

	[Inject]
	public IBoardTileFactory BoardTileFactory { get; set; }

	private List<Point> _positions;
	private List<BoardTileVO> _tiles;

	private Sequence _sequence;

	public override void Initialize()
	{
		_positions = TryGet<List<Point>>(BoardEffectAttachableEnum.SpreadPositionsList);
		_tiles = new List<BoardTileVO>();
		_sequence = DOTween.Sequence();
		Result = new BoardEffectResultVO
		{
			StartPosition = Position
		};
		// With no positions the effect completes at once and no tile moves.
		if (_positions == null || _positions.Count == 0)
		{
			Complete();
		}
		else
		{
			foreach (Point position in _positions)
			{
				AddDust(position);
			}
			_sequence.Pause();
		}
	}

	/// <summary>
	/// Each dust entity starts at the effect's origin and moves to its own tile over 0.5 s,
	/// beginning after Delay.
	/// </summary>
	public void AddDust(Point position)
	{
		BoardTileVO item = BoardTileFactory.ProduceTile(position.X, position.Y, TileTypeEnum.Dust);
		_tiles.Add(item);
		GameObject entity = BoardEntityFactory.CreateBoardTile(item);
		entity.transform.localPosition = BoardHelper.GetSpacePosition(Position);
		_sequence.Insert(Delay, entity.transform.DOLocalMove(BoardHelper.GetSpacePosition(position), 0.5f));
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		if (_sequence != null)
		{
			_sequence.Goto(CurrentTime);
			// The tiles are added to the board data only after every move has ended.
			if (_sequence.IsComplete())
			{
				foreach (BoardTileVO tile in _tiles)
				{
					BoardDataModel.BoardVo.GetTileAt(tile.Position).AddTileLayer(tile);
				}
				Complete();
			}
		}
	}
}
