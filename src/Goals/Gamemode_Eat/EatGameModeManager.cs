/*
 * Runs the chocolate mode: it tracks the positions of spread pieces, grows chocolate by at most
 * one tile after a settled move, and clears chocolate next to destroyed pieces. Init subscribes to
 * the board-settled and piece-destroyed signals, collects the existing chocolate positions and
 * finds the balancing data used to create new chocolate. A per-move counter sums the chocolate
 * added and removed during a move and decides whether to spread, and every change is also
 * forwarded to the eat goal.
 */
using System.Collections.Generic;
using UnityEngine;

public class EatGameModeManager
{
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IBoardGravitySystem BoardGravitySystem { get; set; }

    [Inject]
    public IGoalsTracker GoalsTracker { get; set; }

    [Inject]
    public IPieceOperations PieceOperations { get; set; }

    [Inject]
    public BoardSettledSignal BoardSettledSignal { get; set; }

    [Inject]
    public IBoardMover BoardMover { get; set; }

    [Inject]
    public ICreatureManager CreatureManager { get; set; }

    [Inject]
    public PieceDestroyedSignal PieceDestroyedSignal { get; set; }

    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }


    private EatGoal _goal;
    /// <summary>
    /// The net chocolate change since the last settle: positive for chocolate created, negative for
    /// chocolate destroyed.
    /// </summary>
    private int _chocolateAddedLastMove;
    private BalancingPieceVO _chocolateBalancingPieceVo;
    private List<Point> _chocolatePositions;

    public void Init()
    {
        BoardSettledSignal.AddListener(OnMoveEnded);
        PieceDestroyedSignal.AddListener(OnPieceRemoved);
        _goal = GoalsTracker.GetEvaluator<EatGoal>();

        _chocolatePositions = new List<Point>();
        foreach (BoardPieceVO boardPieceVo in BoardDataModel.BoardVo.PieceList)
        {
            if (boardPieceVo.BalancingPieceVo.Group == PieceGroupEnum.SpreadPiece)
            {
                _chocolatePositions.Add(boardPieceVo.Position);
            }
        }

        var balancingPieceVoList = BoardDataModel.BoardBalancingModel.GetBalancingPieceListByGroup(PieceGroupEnum.SpreadPiece);
        // The first spread-piece balancing entry serves as the template for every new chocolate.
        _chocolateBalancingPieceVo = balancingPieceVoList.Find(piece => piece.Group == PieceGroupEnum.SpreadPiece);
    }

    ~EatGameModeManager()
    {
        BoardSettledSignal.RemoveListener(OnMoveEnded);
        PieceDestroyedSignal.RemoveListener(OnPieceRemoved);
    }

    /// <summary>
    /// Picks random chocolate cells and random directions until one neighbor accepts chocolate, so
    /// at most one tile is added per call; a parent whose four directions all fail is dropped from
    /// the working copy.
    /// </summary>
    private void SpreadChocolate()
    {
        // find all available spaces
        List<Point> chocolatePositions = new List<Point>(_chocolatePositions);
        var chocolateSpread = false;
        while(chocolatePositions.Count > 0 && !chocolateSpread)
        {
            // The working copy is consumed, so no parent is tried twice; when it empties, nothing
            // spreads.
            var parentChocolateIndex = Random.Range(0, chocolatePositions.Count);
            List<Point> directions = new List<Point>()
            {
                Point.Right,
                Point.Top,
                Point.Left,
                Point.Bottom
            };
            while(directions.Count > 0 && !chocolateSpread)
            {
                var directionIteration = Random.Range(0, directions.Count);

                Point newPosition = chocolatePositions[parentChocolateIndex] + directions[directionIteration];

                if (CanSpreadChocolateTo(newPosition))
                {
                    SpreadChocolateTo(newPosition);
                    chocolateSpread = true;
                }
                else
                {
                    directions.RemoveAt(directionIteration);
                }
            }
            chocolatePositions.RemoveAt(parentChocolateIndex);
        }
    }

    /// <summary>
    /// A target must lie inside the board and have an unlocked tile that can hold a piece; if the
    /// tile is occupied, the piece there must be a destructible main or power piece.
    /// </summary>
    private bool CanSpreadChocolateTo(Point position)
    {
        bool canSpreadChocolate = false;
        if (BoardHelper.IsPositionWithinBoardBounds(position, this.BoardDataModel.BoardVo))
        {
            BoardTileVO myTileVo = BoardDataModel.BoardVo.GetTileAt(position);
            BoardPieceVO myPieceVo = BoardDataModel.BoardVo.GetPieceAtTile(position);
            canSpreadChocolate = myTileVo != null && !myTileVo.Locked && BoardMover.CanHoldPiece(position);
            if (myPieceVo != null)
            {
                PieceTypeEnum dstPieceType = myPieceVo.BalancingPieceVo.PieceType;
                canSpreadChocolate &= myPieceVo.BalancingPieceVo.Destructible && (
                            (dstPieceType == PieceTypeEnum.MainPiece ||
                            (dstPieceType == PieceTypeEnum.PowerPiece)));
            }
        }
        return canSpreadChocolate;
    }

    private void SpreadChocolateTo(Point position)
    {
        _chocolatePositions.Add(position);
        BoardPieceVO boardPieceVo = this.BoardDataModel.BoardVo.GetPieceAtTile(position);
        if (boardPieceVo != null)
        {
            boardPieceVo.Animation = PieceAnimationClip.Destroy;
            // The replaced piece is removed directly with RemovePiece rather than through
            // DestroyPiece.
            this.BoardDataModel.BoardVo.RemovePiece(boardPieceVo);
        }
        PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_BlockerReplicatorCreate"));
        this.PieceOperations.CreatePiece(position, _chocolateBalancingPieceVo, true);
        this.AddChocolate(1);
        CreatureManager.CollectPiecesAround();
    }

    private void OnMoveEnded() { 
        // Chocolate spreads unless the move destroyed more than it created: one chocolate
        // destroyed leaves the counter at -1 and skips the spread, while a move with no change (0)
        // still spreads.
        if (_chocolateAddedLastMove >= 0)
        {
            SpreadChocolate();
        }
        // The reset follows the spread, so the chocolate just created does not count toward the
        // next move.
        _chocolateAddedLastMove = 0;
    }

    private void TryDestroyChocolate(Point position)
    {
        BoardPieceVO boardPieceVo = this.BoardDataModel.BoardVo.GetPieceAtTile(position);
        if (boardPieceVo != null && boardPieceVo.BalancingPieceVo.Group == PieceGroupEnum.SpreadPiece)
        {
            PieceOperations.DestroyPiece(boardPieceVo);
        }
    }

    // Destroys chocolates around the destroyed piece, based on piece type.
    private bool ShouldDestroyNeighborChocolate(PieceTypeEnum type)
    {
        // Main, power and special pieces qualify; any other type, such as a blocker, does not.
        return type == PieceTypeEnum.MainPiece
            || type == PieceTypeEnum.PowerPiece
            || type == PieceTypeEnum.SpecialPiece;
    }

    // handle the destruction of chocolates
    private void OnPieceRemoved(BoardPieceVO piece)
    {
        // A chocolate's own removal only updates the tracked list and the counter, so destroying
        // one chocolate never cascades into its neighbors.
        Point p = piece.Position;
        if (piece.BalancingPieceVo.Group == PieceGroupEnum.SpreadPiece)
        {
            _chocolatePositions.Remove(piece.Position);
            this.AddChocolate(-1);
        }
        else if (!_chocolatePositions.Contains(p) && ShouldDestroyNeighborChocolate(piece.BalancingPieceVo.PieceType))
        {
            // destroying anything else than a chocolate will destroy chocolates around it, on the direct side,
            // if there is a chocolate present.
            TryDestroyChocolate(p + Point.Right);
            TryDestroyChocolate(p + Point.Top);
            TryDestroyChocolate(p + Point.Left);
            TryDestroyChocolate(p + Point.Bottom);
        }
    }

    /// <summary>
    /// Moves the per-move counter and the goal's chocolate count by the same amount.
    /// </summary>
    private void AddChocolate(int chocolateAdded)
    {
        _chocolateAddedLastMove += chocolateAdded;
        _goal.AddChocolate(chocolateAdded);
    }
} 
