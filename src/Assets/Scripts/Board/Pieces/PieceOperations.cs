/*
 * Carries out what happens to a board cell when it is hit: it removes locks and dust tiles, adds
 * score, activates special pieces and takes destroyed pieces off the board model. DestroyPiece is
 * the main entry point. It removes a lock first; otherwise it strips dust, scores the piece and
 * runs ActivatePiece, then either keeps the piece at a lower state or dispatches its destruction
 * and removes it. ActivatePiece turns a piece's group into board effects, state changes or
 * signals, after ActivateChargingPiece has sent any sun piece to the creature. Every tile removal
 * ends in OnDestroyTile.
 */
using UnityEngine;
using strange.extensions.injector.api;

public class PieceOperations : IPieceOperations
{
    /// <summary>
    /// Every dependency is an injected property, so an instance only works after the injector has
    /// filled them.
    /// </summary>
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }

    [Inject]
    public IBoardPieceFactory BoardPieceFactory { get; set; }

    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }

    [Inject]
    public IBoardMover BoardMover { get; set; }

    [Inject]
    public IBoardEffectFactory BoardEffectFactory { get; set; }

    [Inject]
    public IBoardEffectSystem BoardEffectSystem { get; set; }

    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }

    [Inject]
    public ICreatureManager CreatureManager { get; set; }

    [Inject]
    public CreatureCollectedStarsSignal CreatureCollectedStarsSignal { get; set; }

    [Inject]
    public IComboEffectManager ComboEffectManager { get; set; }

    [Inject]
    public CollectGoalPieceSignal CollectGoalPieceSignal { get; set; }
    
    [Inject]
    public IGoalsTracker GoalsTracker { get; set; }

    [Inject]
    public PieceDestroyedSignal PieceDestroyedSignal { get; set; }

    [Inject]
    public TileDestroyedSignal TileDestroyedSignal { get; set; }

    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { get; set; }

    [Inject]
    public AudioClipNamingHelper AudioClipNamingHelper { get; set; }

    [Inject]
    public IScoreSystem ScoreSystem { get; set; }

    [Inject]
    public SwirlGameModeManager SwirlGameModeManager { get; set; }

    [Inject]
    public ScoreDataModel ScoreDataModel { get; set; }

    [Inject]
    public CreatureCoverSignal CreatureCoverSignal { get; set; }

    /// <summary>
    /// A locked piece only loses its lock and survives this call. An unlocked piece loses the dust
    /// tile under it and is then handled by its balancing flags, checked in the order destructible,
    /// activatable, creature. A null piece does nothing.
    /// </summary>
    public void DestroyPiece(BoardPieceVO piece)
    {
        if (piece != null)
        {
            if (piece.HasLock)
            {
                DestroyLock(piece.Position);
            }
            else
            {
                DestroyTile(piece.Position, TileTypeEnum.Dust);

                if (piece.BalancingPieceVo.Destructible)
                {
                    // Schedule destruction
                    piece.Animation = PieceAnimationClip.Destroy;
                    AddScore(piece);

                    // This runs after the Destroy clip is set so that ActivatePiece can replace
                    // it. For example, a stacked blocker with layers left gets DestroyLayer, and a
                    // yellow sun gets Collect.
                    ActivatePiece(piece);

                    // In case of a piece other than a colored blocker with states left, do not destroy it completely now
                    if (piece.BalancingPieceVo.Group != PieceGroupEnum.BlockerColoredPiece && piece.CurrentState > 0)
                    {
                        // Worked case: a stacked blocker at state 2 drops to 1 in ActivatePiece,
                        // so it stays on the board and no destruction signal is sent. At state 1
                        // it drops to 0 and continues below. Colored blockers never stop here,
                        // whatever state they have left.
                        return;
                    }

                    if (piece.BalancingPieceVo.IsBlockerPiece())
                    {
                        var playSoundVo = new PlaySoundVo(AudioClipNamingHelper.GetAudioClipId(piece.BalancingPieceVo.BlockerPieceType));
                        PlaySoundEffectSignal.Dispatch(playSoundVo);

                        // A blocker is counted only once it is fully removed, not once per layer.
                        BoardDataModel.DestroyedBlockers++;
                    }


                    // The signal is dispatched before RemovePiece, while the piece is still
                    // registered in the board model; Destroyed is set last.
                    PieceDestroyedSignal.Dispatch(piece);
                    BoardDataModel.BoardVo.RemovePiece(piece);

                    piece.Destroyed = true;
                }
                else if (piece.BalancingPieceVo.Activatable)
                {
                    // An indestructible but activatable piece triggers its effect on every hit,
                    // adds no score and stays on the board.
                    ActivatePiece(piece);
                }
                else if (piece.BalancingPieceVo.IsCreature())
                {
                    CreatureCoverSignal.Dispatch();
                }
            }
        }
    }

    /// <summary>
    /// Checks the tile's Locked flag rather than the piece's HasLock, so a lock is removed even
    /// when the cell holds no piece. A missing piece arrives as null and is ignored by
    /// DestroyPiece.
    /// </summary>
    public void DestroyPiece(Point position)
    {
        var currentTile = BoardDataModel.BoardVo.GetTileAt(position);

        if (currentTile != null && currentTile.Locked)
        {
            DestroyLock(position);
        }
        else
        {
            DestroyTile(position, TileTypeEnum.Dust);
            DestroyPiece(BoardDataModel.BoardVo.GetPieceAtTile(position));
        }
    }

    /// <summary>
    /// Clears a cell completely. Destructible tiles above the base tile are unlinked and destroyed
    /// one by one. Indestructible ones are stepped over, so tiles above them are still reached. The
    /// base tile itself is never removed here.
    /// </summary>
    public void DestroyAll(Point position)
    {
        var currentTile = BoardDataModel.BoardVo.GetTileAt(position);
        //Go to the top of the tiles stack
        while (currentTile.TopTile != null)
        {
            if (currentTile.TopTile.BalancingTileVo.Destructible)
            {
                OnDestroyTile(currentTile.TopTile);
                currentTile.TopTile = currentTile.TopTile.TopTile;
            }
            else
            {
                currentTile = currentTile.TopTile;
            }
        }

        BoardPieceVO testPiece = null;
        // Hits the cell repeatedly because one DestroyPiece call may only peel one layer; a
        // stacked blocker at state 3 needs three passes. The loop ends when the cell is empty or
        // its piece is not destructible.
        do
        {
            testPiece = BoardDataModel.BoardVo.GetPieceAtTile(position);
            DestroyPiece(testPiece);
        } while (testPiece != null && testPiece.BalancingPieceVo.Destructible);
    }

    /// <summary>
    /// Builds the piece data and its GameObject together. Pass addToBoard false for a piece that
    /// must be shown but not registered on the board, as ActivateChargingPiece does.
    /// </summary>
    public CreatePieceVO CreatePiece(Point position, BalancingPieceVO balancingPiece, bool addToBoard = true)
    {
        CreatePieceVO returnVO = new CreatePieceVO();

        returnVO.Piece = BoardPieceFactory.ProducePiece(position, balancingPiece);
        returnVO.Entity = BoardEntityFactory.CreateBoardPiece(returnVO.Piece);

        if (addToBoard)
        {
            BoardDataModel.BoardVo.AddPiece(returnVO.Piece);
        }
        
        return returnVO;
    }

    public void DestroyLock(Point position)
    {
        DestroyTile(position, TileTypeEnum.Lock);
    }

    /// <summary>
    /// Walks the tile stack upward from the base tile to the first tile of the given type and
    /// destroys only that tile. A match above the base is spliced out by pointing the tile below it
    /// at the tile above it. A matching base tile has no tile below it, so the links stay as they
    /// are. If there is no match or no tile, nothing happens.
    /// </summary>
    public void DestroyTile(Point position, TileTypeEnum tileType)
    {
        BoardTileVO previous = null;
        var current = BoardDataModel.BoardVo.GetTileAt(position);

        while (current != null && current.BalancingTileVo.TileType != tileType)
        {
			previous = current;
			current = previous.TopTile;
        }

        if (current != null)
        {
            //Connect even if tile is null
            if (previous != null)
            {
				previous.TopTile = current.TopTile;
            }

			OnDestroyTile(current);
        }
    }

    /// <summary>
    /// Runs the side effects of losing a tile. A lost lock frees the piece and schedules a move map
    /// update. Locks and dust add fixed scores from ScoreDataModel; other tile types add none.
    /// TileDestroyedSignal fires for every tile type.
    /// </summary>
    private void OnDestroyTile(BoardTileVO tile)
    {
        switch (tile.BalancingTileVo.TileType)
        {
            case TileTypeEnum.Lock:
                var piece = BoardDataModel.BoardVo.GetPieceAtTile(tile.Position);

                if (piece != null)
                {
                    piece.HasLock = false;
                }

                BoardMover.ScheduleMoveMapUpdate();

                var effectResource = BoardEntityFactory.CreateEffect("Board/Effects/LockRemove");
                BoardEntityFactory.ProduceAnimationEffectComponent(effectResource, tile.Position + BoardConstants.BoardDisplayOffset, "remove");

                ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.Lock), PieceColorEnum.None, tile.Position, false, false);
                break;
            case TileTypeEnum.Dust:
                ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.SwirlObjective), PieceColorEnum.None, tile.Position, false, false);
                break;
        }

        GameObject.Destroy(BoardEntityFactory.GetEntityByName(tile.Name));
        TileDestroyedSignal.Dispatch(tile);
    }

    /// <summary>
    /// Order matters: the combo effect comes first, then the sun charge check, then the
    /// group-specific effect. Groups not listed in the switch get only the first two.
    /// </summary>
    public void ActivatePiece(BoardPieceVO piece)
    {
        ComboEffectManager.ProduceComboEffect(piece);
        ActivateChargingPiece(piece);

        switch (piece.BalancingPieceVo.Group)
        {
            case PieceGroupEnum.HorizontalLinePiece:
                BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeRowEffect", piece.PositionExact));
                break;
            case PieceGroupEnum.VerticalLinePiece:
                BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("removeColumnEffect", piece.PositionExact));
                break;
            case PieceGroupEnum.BlockerStackedPiece:
                // The decrement goes through int so that state 0 stays 0 instead of wrapping the
                // unsigned value: 2 becomes 1, and 0 becomes Max(-1, 0) = 0.
                piece.CurrentState = (uint)Mathf.Max((int)piece.CurrentState - 1, 0);

                // Change blocker state when it will be destroyed
                if(piece.CurrentState > 0)
                {
                    piece.Animation = PieceAnimationClip.DestroyLayer;
                }
                break;
            case PieceGroupEnum.BlockerColoredPiece:
                piece.CurrentState = (uint)Mathf.Max((int)piece.CurrentState - 1, 0);
                break;
            case PieceGroupEnum.TargetPiece:
                // The target piece leaves the board model at once but stays Idle on screen until
                // the targeting effect completes, and then plays Destroy.
                var targetingPieceEffect = BoardEffectFactory.ProduceBoardEffect("targetingPieceEffect", piece);
                piece.Animation = PieceAnimationClip.Idle;
                targetingPieceEffect.OnComplete = result => piece.Animation = PieceAnimationClip.Destroy;
                BoardDataModel.BoardVo.RemovePiece(piece);
                BoardEffectSystem.AddEffect(targetingPieceEffect);
                break;
            case PieceGroupEnum.CollectPiece:
                var evaluator = GoalsTracker.GetEvaluator<CollectBeetlesGoal>();
                // The callback adds one beetle to the collect goal evaluator when the signal's
                // handler invokes it.
                CollectGoalPieceSignal.Dispatch(new CollectGoalPieceVO (piece, evaluator, (collectVo) =>
                {
                    evaluator.AddBeatles(1);
                }));
                break;
            case PieceGroupEnum.BombPiece:
                BoardEffectSystem.AddEffect(BoardEffectFactory.ProduceBoardEffect("bombEffect", piece));
                break;
            case PieceGroupEnum.BombPieceFinal:
                var bombEffectBombPiece = BoardEffectFactory.ProduceBoardEffect("bombEffect", piece);
                bombEffectBombPiece.Add(BoardEffectAttachableEnum.BombEffectSecondary, true);
                BoardEffectSystem.AddEffect(bombEffectBombPiece);
                break;
            case PieceGroupEnum.BombPieceLargeFinal:
                var bombEffectLargeBombPiece = BoardEffectFactory.ProduceBoardEffect("bombPieceAndBombPieceComboEffect", piece);
                bombEffectLargeBombPiece.Add(BoardEffectAttachableEnum.BombEffectSecondary, true);
                BoardEffectSystem.AddEffect(bombEffectLargeBombPiece);
                break;
            case PieceGroupEnum.ColorRemovePiece:
                // Both color pieces leave the board model before their effect is queued. Each
                // effect carries an operation to apply: DestroyPieceOperation here, and
                // ChangePieceColorOperation with this piece's color below.
                BoardDataModel.BoardVo.RemovePiece(piece);
                IBoardEffect colorRemovePieceEffect = BoardEffectFactory.ProduceBoardEffect("colorRemovalPieceEffect", piece);
                colorRemovePieceEffect.Operation = BoardOperationFactory.ProduceBoardOperation<DestroyPieceOperation>();
                BoardEffectSystem.AddEffect(colorRemovePieceEffect);
                break;

            case PieceGroupEnum.ColorChangePiece:
                BoardDataModel.BoardVo.RemovePiece(piece);
                IBoardEffect colorTransformationPieceEffect = BoardEffectFactory.ProduceBoardEffect("colorChangePieceEffect", piece);
                colorTransformationPieceEffect.Operation = BoardOperationFactory.ProduceBoardOperation<ChangePieceColorOperation>()
                    .Add(BoardOperationAttachableEnum.Color, piece.BalancingPieceVo.Color);
                BoardEffectSystem.AddEffect(colorTransformationPieceEffect);
                break;
            case PieceGroupEnum.SwirlPiece:
                SwirlGameModeManager.ScheduleRelocateSpawner();
                break;
        }
    }

    /// <summary>
    /// Acts only on a sun piece while the creature is not charged. One star is collected at once.
    /// When the flying effect toward CreatureManager.CreaturePiece completes, it plays the Destroy
    /// clip, sends the collected-stars signal and plays the full-charge sound.
    /// </summary>
    public void ActivateChargingPiece(BoardPieceVO piece)
    {
        var sun = piece;

        if (piece.BalancingPieceVo.IsSunPiece() && !CreatureManager.Charged)
        {
            //  If the sun was not a yellow then create a new yellow sun piece on currently position to use it to 
            //  charge the creature.
            if (!sun.BalancingPieceVo.IsRegularPiece())
            {
                var newBalancingSunPiece = BoardDataModel.BoardBalancingModel.GetPieceByGroupAndColor(PieceGroupEnum.RegularPiece, PieceColorEnum.Yellow);
                sun = CreatePiece(piece.Position, newBalancingSunPiece, false).Piece;
            }
            
            CreatureManager.CollectStars(1, false);
            IBoardEffect boardEffect = BoardEffectFactory.ProduceBoardEffect("collectPieceEffect", sun);
            boardEffect.SecondPiece = CreatureManager.CreaturePiece;
            boardEffect.OnComplete = result =>
            {
                sun.Animation = PieceAnimationClip.Destroy;
                CreatureCollectedStarsSignal.Dispatch(1);
                PlaySoundEffectSignal.Dispatch(new PlaySoundVo("CR_ChargeFull"));
            };

            PlaySoundEffectSignal.Dispatch(new PlaySoundVo("CR_ChargeUp"));
            BoardEffectSystem.AddEffect(boardEffect);
            sun.Animation = PieceAnimationClip.Collect;
        }
    }

    /// <summary>
    /// Only blockers, collect pieces and spread pieces score here. Blockers use their own
    /// ScoreValue, the other two use a value from ScoreDataModel, and every other group adds
    /// nothing.
    /// </summary>
    private void AddScore(BoardPieceVO piece)
    {
        switch (piece.BalancingPieceVo.Group)
        {
            case PieceGroupEnum.BlockerStackedPiece:
            case PieceGroupEnum.BlockerColoredPiece:
                ScoreSystem.AddScore(piece.BalancingPieceVo.ScoreValue, PieceColorEnum.None, piece.Position, false, true);
                break;
            case PieceGroupEnum.CollectPiece:
                ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.CollectObjective), PieceColorEnum.None, piece.Position, false, true);
                break;
            case PieceGroupEnum.SpreadPiece:
                ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.SmashObjective), PieceColorEnum.None, piece.Position, false, true);
                break;
        }
    }
}

/// <summary>
/// Pairs a piece's board data with the GameObject made for it.
/// </summary>
public class CreatePieceVO
{
    public BoardPieceVO Piece;
    public GameObject Entity;
}
