using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

/// <summary>
/// Manager of the dust spawner during the swirl game mode
/// </summary>
public class SwirlGameModeManager : IUpdatable
{
    /// <summary>
    /// Indicates whether the dust spawning is disabled
    /// </summary>
    public bool Disabled { get; set; }

    /// <summary>
    /// Value object of the dust spawner piece
    /// </summary>
    public BoardPieceVO Spawner;

    /// <summary>
    /// Dust spawning tutorial targets sequence
    /// </summary>
    public List<DustSpawnerTarget> TutorialTargets = new List<DustSpawnerTarget>();

    /// <summary>
    /// Dust spawning normal targets
    /// </summary>
    public List<DustSpawnerTarget> Targets = new List<DustSpawnerTarget>();

    /// <summary>
    /// Keyed by string; nothing in this class reads or writes it.
    /// </summary>
    public Dictionary<string, DustSpawnerTarget> TutorialConfigs = new Dictionary<string, DustSpawnerTarget>(); 

    /// <summary>
    /// Value object of the gameplay goal connected to the dust spawner
    /// </summary>
    private SwirlGoal _goal;

    /// <summary>
    /// Flag indicating whether the spawner needs to be relocated
    /// </summary>
    private bool _relocateSpawner;

    /// <summary>
    /// Board Data model containing current board configuration
    /// </summary>
    [Inject]
    public BoardDataModel BoardDataModel { private get; set; }

    /// <summary>
    /// Board tile factory
    /// </summary>
    [Inject]
    public IBoardTileFactory BoardTileFactory { private get; set; }

    /// <summary>
    /// Board entity factory
    /// </summary>
    [Inject]
    public BoardEntityFactory BoardEntityFactory { private get; set; }

    /// <summary>
    /// Score system instance
    /// </summary>
    [Inject]
    public IScoreSystem ScoreSystem { private get; set; }

    /// <summary>
    /// Signal communicating with the Sound Manager to play a specified Sound 
    /// </summary>
    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { private get; set; }

    /// <summary>
    /// Signal notifying about removal of any piece
    /// </summary>
    [Inject]
    public PieceDestroyedSignal PieceDestroyedSignal { private get; set; }

    /// <summary>
    /// Signal notifying about removal of any tile
    /// </summary>
    [Inject]
    public TileDestroyedSignal TileDestroyedSignal { private get; set; }

    /// <summary>
    /// Tracker of the gameplay goals
    /// </summary>
    [Inject]
    public IGoalsTracker GoalsTracker { private get; set; }

    /// <summary>
    /// Piece Operations object
    /// </summary>
    [Inject]
    public IPieceOperations PieceOperations { private get; set; }

    /// <summary>
    /// Factory used to produce cell collect effects
    /// </summary>
    [Inject]
    public IBoardEffectFactory BoardEffectFactory { private get; set; }

    /// <summary>
    /// Board Effect object
    /// </summary>
    [Inject]
    public IBoardEffectSystem BoardEffectSystem { private get; set; }
	
    /// <summary>
    /// Fires OnBoardSettled, which clears dust under the creature and checks whether the spawner is
    /// next to it.
    /// </summary>
    [Inject]
    public BoardSettledSignal BoardSettledSignal { set; private get; }

    [Inject]
    public ICreatureManager CreatureManager { set; private get; }

    [Inject]
    public OnSwitchCompleteSignal OnSwitchCompleteSignal { set; private get; }

    [Inject]
    public ScoreDataModel ScoreDataModel { set; private get; }

    /// <summary>
    /// Initializes the manager
    /// </summary>
    public void Initialize()
    {
        // Each listener added here is removed again in Destroy, so the two calls must stay paired.
        PieceDestroyedSignal.AddListener(OnPieceDestroyed);
        TileDestroyedSignal.AddListener(OnTileDestroyed);
        BoardSettledSignal.AddListener(OnBoardSettled);
        OnSwitchCompleteSignal.AddListener(OnSwitchComplete);
        // A SwirlGoal must already be tracked. GetEvaluator returns null otherwise, and
        // OnTileDestroyed dereferences _goal.
        _goal = GoalsTracker.GetEvaluator<SwirlGoal>();
        // The loop does not stop at the first match, so with several swirl pieces the last one in
        // PieceList becomes the spawner. With none, Spawner keeps its previous value.
        foreach (BoardPieceVO piece in BoardDataModel.BoardVo.PieceList)
        {
            if (piece.BalancingPieceVo.Group == PieceGroupEnum.SwirlPiece)
            {
                Spawner = piece;
            }
        }
        // Tutorial targets are sorted once, by their configured Priority. UpdateTargetsPriorities
        // only recomputes Targets. OrderBy is stable, so equal priorities keep their configured
        // order.
        TutorialTargets = SortTargets (TutorialTargets);
    }

    /// <summary>
    /// Removes listeners
    /// </summary>
    public void Destroy()
    {
        PieceDestroyedSignal.RemoveListener(OnPieceDestroyed);
        TileDestroyedSignal.RemoveListener(OnTileDestroyed);
        BoardSettledSignal.RemoveListener(OnBoardSettled);
        OnSwitchCompleteSignal.RemoveListener(OnSwitchComplete);
    }

    private void OnBoardSettled()
    {
        // Same steps as OnSwitchComplete: clear dust under the creature, then flag a relocation if
        // the spawner is orthogonally adjacent to it.
        PieceOperations.DestroyTile(CreatureManager.CreaturePiece.Position, TileTypeEnum.Dust);
        TryRelocateSpawnerAround(CreatureManager.CreaturePiece.Position);
    }

    private void OnSwitchComplete(SwitchPiecesVO switchPieces)
    {
        PieceOperations.DestroyTile(CreatureManager.CreaturePiece.Position, TileTypeEnum.Dust);
        TryRelocateSpawnerAround(CreatureManager.CreaturePiece.Position);
    }

    /// <summary>
    /// Triggered when a tile is destroyed
    /// </summary>
    /// <param name="tile">Destroyed tile</param>
    private void OnTileDestroyed(BoardTileVO tile)
    {
        // Each destroyed dust layer counts as exactly one unit toward the swirl goal.
        if (tile != null && tile.BalancingTileVo.TileType == TileTypeEnum.Dust)
        {
            _goal.AddDust(1);
        }
    }

    /// <summary>
    /// Triggered when a piece is destroyed
    /// </summary>
    /// <param name="piece">Destroyed piece</param>
    private void OnPieceDestroyed(BoardPieceVO piece)
    {
        //Destroy dust if there is any
        var position = piece.Position;
        // Destroying a piece also clears any dust in its cell.
        PieceOperations.DestroyTile(position, TileTypeEnum.Dust);

        //Check, if a spawner is in one of 4 adjacent position of the current
        TryRelocateSpawnerAround(position);
    }

    /// <summary>
    /// Only the four orthogonal neighbours are checked; diagonals never trigger a relocation.
    /// </summary>
    private void TryRelocateSpawnerAround(Point position)
    {
        TryRelocateSpawner(position + Point.Right);
        TryRelocateSpawner(position + Point.Top);
        TryRelocateSpawner(position + Point.Left);
        TryRelocateSpawner(position + Point.Bottom);
    }

    /// <summary>
    /// Tries to relocate the spawner of it is in the specified location
    /// </summary>
    /// <param name="position">Position to check for spawner</param>
    private void TryRelocateSpawner(Point position)
    {
        // This only sets a flag. The move itself waits for the next Update, so several hits in one
        // frame cause a single relocation.
        BoardPieceVO pieceVo = BoardDataModel.BoardVo.GetPieceAtTile(position);
        if (pieceVo != null && pieceVo.BalancingPieceVo.Group == PieceGroupEnum.SwirlPiece)
        {
            _relocateSpawner = true;
        }
    }

    /// <summary>
    /// Spawns dust in a 3 by 3 area around the specified position (including the position itself)
    /// </summary>
    /// <param name="position">Center area position</param>
    /// <param name="radius"></param>
    public void SpreadDust(Point position, int radius = 1)
    {
        // With radius 1 this scans a 3x3 block of 9 cells, and with radius 2 a 5x5 block of 25.
        // Cells off the board or refused by CanAddDust are skipped.
        var positions = new List<Point>();

        for (var i = position.X - radius; i <= position.X + radius; i++)
        {
            for (var j = position.Y - radius; j <= position.Y + radius; j++)
            {
                var pos = new Point(i, j);
                if (BoardHelper.IsPositionWithinBoardBounds(pos, BoardDataModel.BoardVo) && CanAddDust(pos))
                {
                    positions.Add(pos);
                }
            }
        }

        // The effect is produced with Spawner as its source and is added even when positions is
        // empty, so Spawner must be set before this call.
        IBoardEffect spreadDustEffect = BoardEffectFactory.ProduceBoardEffect("spreadDustEffect", Spawner);
        spreadDustEffect.Add (BoardEffectAttachableEnum.SpreadPositionsList, positions);
        BoardEffectSystem.AddEffect(spreadDustEffect);
    }

    /// <summary>
    /// Adds dust tile to the specified position if possible
    /// </summary>
    /// <param name="position">Position to add the new dust tile to</param>
    /// <param name="tileVo">Dust tile to be added</param>
    /// <param name="addSilently">Flag indicating whether the dust tile should be added without stardust effect</param>
    public void AddDust(Point position, BoardTileVO tileVo = null, bool addSilently = false)
    {
        // No-op for cells without a Regular layer, cells already holding dust, and cells with a
        // non-swirl blocker.
        if (!CanAddDust(position))
        {
            return;
        }

        // Creates the model of the new tile to be added
        if (tileVo == null)
        {
            tileVo = BoardTileFactory.ProduceTile(position.X, position.Y, TileTypeEnum.Dust);
        }

        // Tries to add the new tile to the board
        BoardDataModel.BoardVo.GetTileAt(position).AddTileLayer(tileVo);

        // Creates the view of the new tile
        GameObject tile = BoardEntityFactory.CreateBoardTile(tileVo);
        if (!addSilently)
        {
        }
    }

    /// <summary>
    /// Determines whether dust can be added to this cell
    /// </summary>
    /// <param name="pos">Cell position</param>
    /// <returns></returns>
    public bool CanAddDust(Point pos)
    {
        // Walks the whole layer stack upward through TopTile, so a dust or Regular layer is found
        // at any depth.
        var tile = BoardDataModel.BoardVo.GetTileAt(pos);
        var hasTile = false;
        var hasDust = false;
        while (tile != null)
        {
            if (tile.BalancingTileVo.TileType == TileTypeEnum.Dust)
            {
                hasDust = true;
            }
            if (tile.BalancingTileVo.TileType == TileTypeEnum.Regular)
            {
                hasTile = true;
            }
            tile = tile.TopTile;
        }

        var piece = BoardDataModel.BoardVo.GetPieceAtTile(pos);

        // A cell holds at most one dust layer. Blockers refuse dust unless they belong to the
        // swirl group, which lets dust land under the spawner itself.
        var canAddDust = hasTile && !hasDust && (piece == null || piece.BalancingPieceVo.PieceType != PieceTypeEnum.BlockerPiece || piece.BalancingPieceVo.Group == PieceGroupEnum.SwirlPiece);
        return canAddDust;
    }

    /// <summary>
    /// Updates the target priorities, so more important cells are preferred
    /// </summary>
    private void UpdateTargetsPriorities()
    {
        // Priorities come from the current board state, so they must be refreshed before every
        // sort.
        foreach (DustSpawnerTarget target in Targets)
        {
            target.Priority = GetTargetPriority(target.Position);
        }
    }

    /// <summary>
    /// Sorts targets by priories
    /// </summary>
    /// <returns>List of targets sorted by priorities</returns>
    private List<DustSpawnerTarget> SortTargets(List<DustSpawnerTarget> targets)
    {
        // Sorts spawning targets list
        return targets.OrderBy(target => target.Priority).ToList();
    }

    /// <summary>
    /// Returns priority for cell at the specified position
    /// </summary>
    /// <param name="position">Cell position</param>
    /// <returns>Priority for cell</returns>
    public int GetTargetPriority(Point position)
    {
        // Range is 0 to 4. Example: a creature or special piece on a locked tile gives 3 + 1 = 4.
        // A blocker with CurrentState 2 gives 2, and one with state 1 gives 1. An empty unlocked
        // cell gives 0.
        var priority = 0;

        var piece = BoardDataModel.BoardVo.GetPieceAtTile(position);

        // If there is a piece is in the cell, prioritize it
        if (piece != null)
        {
            priority = piece.BalancingPieceVo.PieceType == PieceTypeEnum.BlockerPiece ? (piece.CurrentState > 1 ? 2 : 1) : ((piece.BalancingPieceVo.PieceType == PieceTypeEnum.CreaturePiece || piece.BalancingPieceVo.PieceType == PieceTypeEnum.SpecialPiece) ? 3 : 0);
        }

        BoardTileVO tile = BoardDataModel.BoardVo.GetTileAt(position);

        // If the tile in the cell is locked, prioritize it
        if (tile != null && tile.Locked)
        {
            priority++;
        }
        return priority;
    }

    /// <summary>
    /// Relocates the spawner to the next target position
    /// </summary>
    private void RelocateSpawner()
    {
        // The flag is cleared first so the collect effect's completion can set it again for a
        // follow-up move.
        _relocateSpawner = false;

        UpdateTargetsPriorities();

        Targets = SortTargets(Targets);

        // Spawns dust in 3 by 3 area around the spawner
        SpreadDust(Spawner.Position);

        // Score is awarded at the old position on every relocation, even when the spawner ends up
        // not moving.
        ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.SwirlObjectiveSpawner), PieceColorEnum.None,
                Spawner.Position, true, true);

        // If there are no tutorial or normal targets, the spawner stays put, but dust was still
        // spread above.
        Point position = Spawner.Position;
        // Tutorial targets are consumed one per relocation and always take precedence over normal
        // targets.
        if (TutorialTargets.Count > 0)
        {
            position = TutorialTargets[0].Position;
            TutorialTargets.RemoveAt(0);
        }
        else if (Targets.Count > 0)
        {
            // Chooses the next spawner position according to sorted targets list
            int count = 1;
            // count becomes the length of the leading run that shares Targets[0].Priority. For
            // priorities [0, 0, 1, 3], count is 2.
            while (count < Targets.Count)
            {
                if (Targets[count].Priority != Targets[0].Priority)
                {
                    break;
                }
                count++;
            }

            // With a single candidate that equals the current position, the next entry is taken so
            // that the spawner still moves.
            if (count == 1 && Targets[0].Position == position && Targets.Count > 1)
            {
                position = Targets[1].Position;
            }
            else
            {
                // The int overload of Random.Range excludes its maximum, so the index falls in 0
                // to count-1.
                position = Targets[UnityEngine.Random.Range(0, count)].Position;
            }
        }

        // Repositions the spawner if needed
        if (Spawner.Position != position)
        {
            // Removes the spawner
            BoardDataModel.BoardVo.RemovePiece(Spawner);

            // Updates the position
            Spawner.Position = position;

            // Collect Effect
            IBoardEffect collectEffect = BoardEffectFactory.ProduceBoardEffect("collectPieceEffect", Spawner);
            // The destination is expressed in display space, which is board position plus
            // BoardDisplayOffset.
            collectEffect.Add (BoardEffectAttachableEnum.CollectDestination, Spawner.Position + BoardConstants.BoardDisplayOffset);

            // Until this completes, the spawner is off the board, so TryRelocateSpawner cannot
            // find it. DestroyAll runs before AddPiece so that the spawner itself is not
            // destroyed.
            collectEffect.OnComplete = result =>
            {
                //Destroy everything in the new location
                PieceOperations.DestroyAll(Spawner.Position);

                // Adds the spawner to the new location
                BoardDataModel.BoardVo.AddPiece(Spawner);

                // The new cell plus its four orthogonal neighbours.
                Point[] points =
                {
                    Spawner.Position, Spawner.Position + Point.Right,
                    Spawner.Position + Point.Top, Spawner.Position + Point.Left, Spawner.Position + Point.Bottom
                };

                // If the creature is on or next to the new cell, another relocation is queued for
                // the next Update.
                if (points.Contains(CreatureManager.CreaturePiece.Position))
                {
                    _relocateSpawner = true;
                }
            };

            BoardEffectSystem.AddEffect(collectEffect);
        }
    }

    public void ScheduleRelocateSpawner()
    {
        // Deferred to Update; repeated calls before then collapse into one relocation.
        _relocateSpawner = true;
    }

    public void Update(float deltaTime)
    {
        // While disabled, a pending relocation stays flagged and runs once the manager is
        // re-enabled.
        if (Disabled)
        {
            return;
        }

        if (_relocateSpawner)
        {
            RelocateSpawner();
        }
    }

    /// <summary>
    /// Value object of a dust spawner target
    /// </summary>
    public class DustSpawnerTarget
    {
        /// <summary>
        /// Position of the target
        /// </summary>
        public Point Position;

        /// <summary>
        /// Priority of the target
        /// </summary>
        public int Priority;
    }
}
