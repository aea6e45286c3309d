using UnityEngine;

/// <summary>
/// Water game mode manager used during the water gameplay
/// </summary>
public class WaterGameModeManager : IWaterGameModeManager
{
    /// <summary>
    /// Board model
    /// </summary>
    [Inject]
    public BoardDataModel BoardDataModel { set; private get; }

    /// <summary>
    /// Goals tracker
    /// </summary>
    [Inject]
    public IGoalsTracker GoalsTracker { set; private get; }

    /// <summary>
    /// Board tile factory
    /// </summary>
    [Inject]
    public IBoardTileFactory BoardTileFactory {  set; private get; }

    /// <summary>
    /// BoardEntityFactory instance.
    /// </summary>
    [Inject]
    public BoardEntityFactory BoardEntityFactory { private get; set; }

    /// <summary>
    /// Logic for score calculations
    /// </summary>
    [Inject]
    public IScoreSystem ScoreSystem {  set; private get; }

    /// <summary>
    /// BoardOperationFactory
    /// </summary>
    [Inject]
    public IBoardOperationFactory BoardOperationFactory {  set; private get; }

    /// <summary>
    /// Signal communicating with the Collect Goal System to make goal piece collectable.
    /// </summary>
    [Inject]
    public CollectGoalPieceSignal CollectGoalPieceSignal { private get; set; }

    /// <summary>
    /// Signal communicating with the Sound Manager to play a specified Sound 
    /// </summary>
    [Inject]
    public PlaySoundEffectSignal PlaySoundEffectSignal { private get; set; }

    /// <summary>
    /// Used only to resolve the named water tile pool.
    /// </summary>
    [Inject]
    public strange.extensions.injector.api.IInjectionBinder InjectionBinder { private get; set; }

    [Inject]
    public ScoreDataModel ScoreDataModel { set; private get; }

    /// <summary>
    /// Makes Initialize a one-time call per manager instance.
    /// </summary>
    private bool _intialized;

    /// <summary>
    /// Populates the water tile pool on the first call
    /// </summary>
    public void Initialize()
    {
        if (!_intialized)
        {
            // The pool is filled once with 81 objects; later calls do nothing.
            InjectionBinder.GetInstance<GameObjectPool>("WaterTilePool").Populate(81);
            _intialized = true;
        }
    }

    /// <summary>
    /// Adds new water tile to the specified cell
    /// </summary>
    /// <param name="position">Cell position</param>
    /// <param name="tileVo">Tile to be added</param>
    /// <param name="addSilently">Indicates whether score and splash sound should be skipped</param>
    public void AddWater(Point position, BoardTileVO tileVo = null, bool addSilently = false)
    {
        // This check also ends the chain with ActivateOrb, which calls back into AddWater. A cell
        // that already holds water is refused.
        if (!CanAddWater(position))
        {
            return;
        }

        // If tile is not specified, generates a new one
        if (tileVo == null)
        {
            tileVo = BoardTileFactory.ProduceTile(position.X, position.Y, TileTypeEnum.Water);
            // Only newly generated tiles get a SpreadWaterOperation; a tile passed in keeps its
            // own attached operation.
            tileVo.AttachedOperation = BoardOperationFactory.ProduceBoardOperation<SpreadWaterOperation>();
        }

        // Adds the new tile to the board
        BoardDataModel.BoardVo.GetTileAt(position).AddTileLayer(tileVo);

        // Creates a new gameobject
        BoardEntityFactory.CreateBoardTile(tileVo);

        // Activates an orb if there is any at the specified position or in its adjacent cells
        ActivateOrb(position);
        // Orbs in the cell and its four orthogonal neighbours are activated. Each activation adds
        // water at the orb's cell, which can chain on to further orbs.
        ActivateOrb(position + Point.Right);
        ActivateOrb(position + Point.Top);
        ActivateOrb(position + Point.Left);
        ActivateOrb(position + Point.Bottom);

        // Silent adds skip score and sound only; orb activation above still happens.
        if (!addSilently)
        {
            //Add score if water was "architectured"
            ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.Water), PieceColorEnum.None,
                position, true, true);

            //Play water-splash sound
            PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_GoalWaterSplash", 0));
        }
    }

    /// <summary>
    /// Determines whether water can be added to the specified cell
    /// </summary>
    /// <param name="pos">Cell position</param>
    /// <returns>True if water can be added, false othrewise</returns>
    public bool CanAddWater(Point pos)
    {
        // Walks the whole layer stack upward through TopTile, so the WaterField and Water layers
        // are found at any depth.
        var tile = BoardDataModel.BoardVo.GetTileAt(pos);
        var hasWaterField = false;
        var hasWater = false;
        while (tile != null)
        {
            if (tile.BalancingTileVo.TileType == TileTypeEnum.WaterField)
            {
                hasWaterField = true;
            }
            if (tile.BalancingTileVo.TileType == TileTypeEnum.Water)
            {
                hasWater = true;
            }
            tile = tile.TopTile;
        }
        var piece = BoardDataModel.BoardVo.GetPieceAtTile(pos);

        // Water needs a WaterField layer and no existing water. Blockers refuse it unless they are
        // orbs.
        var canAddWater = hasWaterField && !hasWater && (piece == null || piece.BalancingPieceVo.Group == PieceGroupEnum.OrbPiece || piece.BalancingPieceVo.PieceType != PieceTypeEnum.BlockerPiece);
        return canAddWater;
    }

    /// <summary>
    /// Tries to activate an orb at the specified position
    /// </summary>
    /// <param name="position">Position to check for the orb</param>
    private void ActivateOrb(Point position)
    {
        BoardPieceVO piece = BoardDataModel.BoardVo.GetPieceAtTile(position);
        // The orb is removed before water is added, so the nested AddWater call does not find the
        // same orb and activate it again.
        if (piece != null && piece.BalancingPieceVo.Group == PieceGroupEnum.OrbPiece)
        {
            //Remove piece
            BoardDataModel.BoardVo.RemovePiece(piece);

            //Add goal items
            var connectOrbsGoal = GoalsTracker.GetEvaluator<ConnectOrbsGoal>();
            // The goal is only credited when the collect callback runs, not at activation time.
            // connectOrbsGoal is null if no ConnectOrbsGoal is tracked.
            CollectGoalPieceVO collectGoalPieceVo = new CollectGoalPieceVO(piece, connectOrbsGoal,
                collectVo =>
                {
                connectOrbsGoal.AddConnectedOrbs(1);
                }, 1f);
            CollectGoalPieceSignal.Dispatch(collectGoalPieceVo);

            PlaySoundEffectSignal.Dispatch(new PlaySoundVo("GP_GoalWaterOrbActivate", 0));
            //Score
            ScoreSystem.AddScore(ScoreDataModel.GetScore(ScoreDataModel.ScoreType.ConnectObjective), PieceColorEnum.None, piece.Position, false, true);            

            //Water
            AddWater (position);
    
        }
    }
}
