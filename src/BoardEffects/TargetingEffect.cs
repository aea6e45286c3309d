/*
 * Flies a targeting piece to a chosen board position and runs its operations there. Initialize
 * gathers the attached operations, removes the piece from the board, and scores every remaining
 * piece that is destructible or activatable and not temporally locked, then picks at random among
 * those with the highest priority. It locks that tile, switches the piece to a flying shader and
 * animation, and builds a paused one-second tween. Update scrubs the tween and, once it ends,
 * shows a score, points the combined operation at the target and executes it.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class TargetingBoardEffect : BaseBoardEffect
{
    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }

    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }

    [Inject]
    public ScoreDataModel ScoreDataModel { get; set; }

    private class PositionPriority
    {
        public Point Position;
        public int Priority;
    }
    private List<PositionPriority> _targetPositions;
    private Point _targetPosition;

    private Sequence _seq;

    /// <summary>
    /// Priority is the sum of the piece's and the tile's targeting priorities, each counting as
    /// zero when absent.
    /// </summary>
    private int GetPositionPriority(Point position)
    {
        var priority = 0;
        var pieceAtPosition = BoardVo.GetPieceAtTile(position);
        if (pieceAtPosition != null)
        {
            priority += pieceAtPosition.BalancingPieceVo.TargetingPriority;
        }

        var tileAtPosition = BoardVo.GetTileAt(position);
        if (tileAtPosition != null)
        {
            priority += tileAtPosition.TargetingPriority;
        }

        return priority;
    }

    public override void Initialize()
    {
        var operation = BoardOperationFactory.ProduceBoardOperation<GetAttachedOperations>();
        operation.Execute(Piece.Position);
        // The attached operations are merged into this effect's operation and run together with it
        // on arrival.
        Operation += operation;

        // Remove the targeter piece so it's not considered as a target
        BoardVo.RemovePiece(Piece);

        var allPositions = new List<BoardPieceVO>(BoardVo.PieceList);
        _targetPositions = new List<PositionPriority>();

        // The index advances only when an entry is kept, because a removal shifts the later
        // entries down.
        for (var i = 0; i < allPositions.Count;)
        {
            var targetPiece = allPositions[i];
            if (targetPiece == null ||
                (!targetPiece.BalancingPieceVo.Destructible && !targetPiece.BalancingPieceVo.Activatable) ||
                BoardVo.GetTemporalLock(targetPiece.Position) != null)
            {
                allPositions.RemoveAt(i);
                continue;
            }

            _targetPositions.Add(new PositionPriority
            {
                Position = targetPiece.Position,
                Priority = GetPositionPriority(targetPiece.Position)
            });
            ++i;
        }

        _targetPositions = _targetPositions.OrderByDescending(target => target.Priority).ToList();

        if (_targetPositions.Count > 0)
        {
            var count = 1;
            // Counts the entries that share the top priority: for priorities 5, 5, 3 the count
            // becomes 2, and the pick is index 0 or 1 because the integer Random.Range excludes
            // its upper bound.
            while (count < _targetPositions.Count && _targetPositions[count].Priority == _targetPositions[0].Priority)
            {
                ++count;
            }

            _targetPosition = _targetPositions[Random.Range(0, count)].Position;
            // The one-second lock matches the flight length; while it holds, the filter above
            // skips this tile.
            BoardVo.SetTemporalLock(_targetPosition, 1);

            var endPosition = new Vector2(_targetPosition.X + BoardConstants.BoardDisplayOffset.x, _targetPosition.Y + BoardConstants.BoardDisplayOffset.y);
            GameObject entity = BoardEntityFactory.GetEntityByName(Piece.Name);

            OverrideShader(entity, "Puzzler/FlyingShader");
            Piece.Animation = PieceAnimationClip.Fly;
            _seq = DOTween.Sequence();
            _seq.Insert(Delay, DOTween.To(() => Piece.PositionVector, vec => Piece.PositionVector = vec, endPosition, 1));
            _seq.Pause();

            PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_PieceTargetMove"));
        }
        else
        {
            Complete();
        }
    }

    public override void Update(float deltaTime)
    {
        if (_seq != null)
        {
            // The clock advances only once a flight exists; with no target, Initialize has already
            // completed the effect.
            base.Update(deltaTime);

            _seq.Goto(CurrentTime);
            if (_seq.IsComplete())
            {
                if (Operation != null)
                {
                    ScoreSystem.ShowSingleScore(BoardVo.GetPieceAtTile(_targetPosition), ScoreDataModel.GetFactor(ScoreDataModel.FactorType.PowerPieceFactor));

                    Piece.Position = _targetPosition;
                    // The operation is re-aimed at the target before it runs, with this piece as
                    // its source.
                    Operation.Position = _targetPosition;
                    Operation.Piece = Piece;
                    Operation.Execute();

                    PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_PieceTargetHit"));
                }
                Complete();
            }
        }
    }
}
