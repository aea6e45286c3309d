/*
 * Builds the board from a version 3 layout. It sets the size, then walks pairs of element index
 * and board index, turning each named element into a spawner, teleport end, tutorial position,
 * gravity direction, tile layer or piece. It then stores gravity and teleports, records each
 * cell's base tile type, fills the random cells with pieces that create no match, and finally adds
 * the extra tile layers. Spawner providers and tutorial configs must already be registered by the
 * parsers that run before it.
 */
using UnityEngine;

using System.Collections.Generic;
using Newtonsoft.Json;

public class LevelLayoutV3Parser : JsonLevelParser
{
    public class LevelLayout
    {
        // w="6"
        // h="9"
        public int w;
        public int h;

        // indices="0,0,2,1,3,2,1,3,... 55,7,0,8" 
        public int[] indices;
        
        // elements="SPAWNER_DOWN,BEETLE_RED,VANILLA_PIECE,ELEMENT_GREEN, ... 
        public string[] elements;
        /// <summary>
        /// Same pair layout as indices: even slots hold an element index and odd slots a board
        /// index. These cells are filled from a random provider after the fixed elements are
        /// placed.
        /// </summary>
        public int[] randomElementsIndices;
    }
    
    [Inject]
    public BoardDataModel BoardDataModel { get; set; }
    
    [Inject]
    public IPieceOperations PieceOperations { get; set; }
    
    [Inject]
    public strange.extensions.injector.api.IInjectionBinder InjectionBinder { get; set; }
    
    [Inject]
    public IGoalsTracker GoalsTracker { get; set; }
    
    [Inject]
    public IBoardOperationFactory BoardOperationFactory { get; set; }
    
    [Inject]
    public IBoardTileFactory BoardTileFactory { get; set; }
    
    [Inject]
    public BoardEntityFactory BoardEntityFactory { get; set; }
    
    [Inject]
    public IMatchTestCalculator MatchTestCalculator { get; set; }
    
    [Inject]
    public IWaterGameModeManager WaterGameModeManager { get; set; }
    
    [Inject]
    public SwirlGameModeManager SwirlGameModeManager { get; set; }
    /// <summary>
    /// Maps layout direction element names to gravity directions; cells with no such element keep
    /// None.
    /// </summary>
    private Dictionary <string, BoardDirectionEnum> GetGravityDictionary ()
    {
        Dictionary <string, BoardDirectionEnum> dict = new Dictionary <string, BoardDirectionEnum> ();
        dict ["ElementNames.DIRECTION_UP"] = BoardDirectionEnum.Top;
        dict ["ElementNames.DIRECTION_LEFT"] = BoardDirectionEnum.Left;
        dict ["ElementNames.DIRECTION_DOWN"] = BoardDirectionEnum.Bottom;
        dict ["ElementNames.DIRECTION_RIGHT"] = BoardDirectionEnum.Right;
        dict ["ElementNames.DIRECTION_NONE"] = BoardDirectionEnum.None;
        return dict;
    }
    
    /// <summary>
    /// The spawner is keyed in Spawners by position minus direction rather than by the element's
    /// own cell, and it is injected before Init. Fixed SPAWNER_* elements pass no provider;
    /// configured spawners pass their SpawnerProvider.
    /// </summary>
    private void InitSpawner (Point position, Point direction, IValueProvider<BalancingPieceVO> provider = null)
    {
        BoardPieceSpawner spawner = new BoardPieceSpawner ();
        Point entry = position - direction;
        InjectionBinder.injector.Inject (spawner);
        spawner.Init (entry, direction);
        spawner.PieceProvider = provider;
        BoardDataModel.BoardVo.Spawners[entry] = spawner;
    }
    
    /// <summary>
    /// Copies this level's size into the static BoardHelper before board indices are turned into
    /// positions below.
    /// </summary>
    private void SetupBoardHelper ()
    {
        BoardHelper.Columns = BoardDataModel.BoardVo.Width;
        BoardHelper.Rows = BoardDataModel.BoardVo.Height;
        BoardHelper.BoardMetrics.Init (BoardHelper.Columns, BoardHelper.Rows);
    }
    
    
    /// <summary>
    /// Walks up the tile layers at pos through TopTile. If any layer is already a water field,
    /// nothing is added; otherwise the new water field goes on the topmost layer. If there is no
    /// tile at pos, nothing is added either.
    /// </summary>
    private void AddWaterField (Point pos)
    {
        // create new water field tile
        var tile = BoardTileFactory.ProduceTile(pos.X, pos.Y, TileTypeEnum.WaterField);
        // walk up the tile layers
        var posTile = BoardDataModel.BoardVo.GetTileAt(pos);
        while (posTile != null)
        {
            // if there is no water field already our new tile goes to the top!
            if (posTile.BalancingTileVo.TileType == TileTypeEnum.WaterField)
            {
                break;
            }
            if (posTile.TopTile != null)
            {
                posTile = posTile.TopTile;
                continue;
            }
            if (posTile.BalancingTileVo.TileType != TileTypeEnum.WaterField)
            {
                posTile.AddTileLayer(tile);
            }
            break;
        }
    }

	/// <summary>
	/// Adds a lock layer to the tile at pos, creates its board tile entity and flags the piece in
	/// that cell as locked. If there is no tile at pos, nothing happens; if there is no piece, only
	/// the layer is added.
	/// </summary>
	private void AddLock(Point pos)
	{
		BoardTileVO tile = BoardTileFactory.ProduceTile(pos.X, pos.Y, TileTypeEnum.Lock);

		BoardTileVO posTile = BoardDataModel.BoardVo.GetTileAt(pos);
		if (posTile != null)
		{
			posTile.AddTileLayer(tile);

			// create the lock board tile
			BoardEntityFactory.CreateBoardTile(tile);

			// now let's assign the lock to the piece
			BoardPieceVO piece = BoardDataModel.BoardVo.GetPieceAtTile(pos);

			if (piece != null)
			{
				piece.HasLock = true;
			}
		}
	}
    
    /// <summary>
    /// Records one base tile type per cell: the first tile listed for the cell, or None when it has
    /// none. Example: a cell listing [X, Lock] stores X here, and Lock is handled by FillTiles.
    /// </summary>
    private void CreateTiles (List <List <BalancingTileVO>> tileList)
    {
		BoardDataModel.BoardVo.BalancingVo.TileTypeList = new List <TileTypeEnum> ();
        for (int i = 0; i < tileList.Count; i ++)
        {
			if (tileList[i].Count > 0)
				BoardDataModel.BoardVo.BalancingVo.TileTypeList.Add (tileList[i][0].TileType);
			else
				BoardDataModel.BoardVo.BalancingVo.TileTypeList.Add (TileTypeEnum.None);
        }
    }
    
    private void FillTiles (List <List <BalancingTileVO>> tileList)
    {
        // The command runs first. Only layers from index 1 onwards are handled here, because index
        // 0 already went into the TileTypeList.
        Puzzler.Utils.CreateAndInject<FillTilesCommand>(InjectionBinder).Execute();
        
        for (int i = 0; i < tileList.Count; i ++)
        {
            if (tileList[i].Count > 1)
            {
                for (int j = 1; j < tileList[i].Count; j ++)
                {
                    Point tilePos = BoardHelper.GetPositionFromIndex (i);
                    
                    switch (tileList[i][j].TileType)
                    {
                        // Each water layer first gets a water field at the cell, then its own tile
                        // carrying a SpreadWaterOperation, which is handed to the water manager.
                        case TileTypeEnum.Water:
                            WaterGameModeManager.Initialize ();
                            AddWaterField (tilePos);
                            BoardTileVO tile = BoardTileFactory.ProduceTile (tilePos.X, tilePos.Y, tileList[i][j]);
                            tile.AttachedOperation = BoardOperationFactory.ProduceBoardOperation<SpreadWaterOperation>();
                            WaterGameModeManager.AddWater (tilePos, tile, true);
                            break;
                        
                        case TileTypeEnum.WaterField:
                            WaterGameModeManager.Initialize ();
                            AddWaterField (tilePos);
                            break;

						case TileTypeEnum.Lock:
							AddLock (tilePos);
							break;

                        case TileTypeEnum.Dust:
                            SwirlGameModeManager.AddDust (tilePos);
                            break;
                    }
                }
            }
        }
    }
    
    public override void Parse (string text)
    {
        LevelLayout levelLayout = JsonConvert.DeserializeObject<LevelLayout> (text);
        
        // set Board Width and Height
        BoardDataModel.BoardVo.BalancingVo.Width = levelLayout.w;
        BoardDataModel.BoardVo.BalancingVo.Height = levelLayout.h;
        SetupBoardHelper ();
        // One slot per cell: a 6 by 9 layout gives 54 entries in both the gravity list and the
        // tile list, indexed by board index.
        int levelSize = levelLayout.w * levelLayout.h;

        // create empty gravity elements array
        List <BoardDirectionEnum> gravityList = new List <BoardDirectionEnum> (levelSize);
        for (int i = 0; i < levelSize ; i ++)
        {
            gravityList.Add (BoardDirectionEnum.None);
        }
        Dictionary<string, BoardDirectionEnum> gravityDictionary = GetGravityDictionary ();
        
        // create empty tiles array
        List <List <BalancingTileVO>> tileList = new List <List <BalancingTileVO>> (levelSize);
        for (int i = 0; i < levelSize; i ++)
        {
            tileList.Add (new List<BalancingTileVO> ());
        }
        
        Dictionary<string, BalancingTileVO> tileDictionary = BoardDataModel.BoardBalancingModel.GetBalancingTileJsonDictionary();

        
        // Setup Board spawners
        BoardDataModel.BoardVo.Spawners = new BoardDictionary<BoardPieceSpawner> ();
        
        
        // Every layout tracks an EnoughMovesGoal, passing 1 as the second argument where the goals
        // parser passes 0.
        GoalsTracker.Track(new EnoughMovesGoal(BoardDataModel), 1);

        // Setup Board Elements
        Dictionary<string, BalancingPieceVO> elementsDictionary = BoardDataModel.BoardBalancingModel.GetBalancingPieceJsonDictionary();
        // the n-th teleport enter of the layout leads to its n-th teleport exit
        List <Point> teleportEnters = new List <Point> ();
        List <Point> teleportExits = new List <Point> ();

        // indices holds pairs: the even slot is an index into elements and the odd slot is a board
        // index. Example: indices [3, 10, 0, 4] places elements[3] at board index 10 and
        // elements[0] at index 4. A trailing unpaired value is dropped by the integer division.
        for (int i = 0; i < (levelLayout.indices.Length / 2); i ++)
        {
            int boardIndex = levelLayout.indices[i * 2 + 1];
            int levelElementIndex = levelLayout.indices[i * 2 + 0];
            string elementName = levelLayout.elements[levelElementIndex];
            Point pos = BoardHelper.GetPositionFromIndex(boardIndex);
            // break only leaves the switch, so spawner, target and teleport elements still go
            // through the provider, gravity, tile and piece lookups below.
            switch (elementName)
            {

                case "ElementNames.SPAWNER_DOWN":
                    InitSpawner(pos, Point.Top);
                    break;
                case "ElementNames.SPAWNER_UP":
                    InitSpawner(pos, Point.Bottom);
                    break;
                case "ElementNames.SPAWNER_LEFT":
                    InitSpawner(pos, Point.Left);
                    break;
                case "ElementNames.SPAWNER_RIGHT":
                    InitSpawner(pos, Point.Right);
                    break;
                case "ElementNames.DUST_SPAWNER_TARGET":
                    SwirlGameModeManager.Targets.Add(new SwirlGameModeManager.DustSpawnerTarget { Position = pos });
                    break;
                case "ElementNames.TELEPORT_ENTER":
                    teleportEnters.Add(pos);
                    break;
                case "ElementNames.TELEPORT_EXIT":
                    teleportExits.Add(pos);
                    break;
            }
            IValueProvider <BalancingPieceVO> provider = null;
            BoardDataModel.BoardVo.PieceProviders.TryGetValue (elementName, out provider);
            // A name registered as a provider by the random or spawner configs takes precedence. A
            // SpawnerProvider becomes a spawner at pos using its own direction, and any other
            // provider places one drawn piece. continue then skips the gravity, tile, tutorial and
            // piece steps for this pair.
            if (provider != null)
            {
                SpawnerProvider <BalancingPieceVO> spawnerProvider = provider as SpawnerProvider<BalancingPieceVO>;
                if (spawnerProvider != null)
                {
                    InitSpawner (pos, spawnerProvider.Direction, spawnerProvider);
                }
                else
                {
                    PieceOperations.CreatePiece(pos, provider.GetValue());
                }
                continue;
            }
            
            if (gravityDictionary.ContainsKey(elementName))
            {
                gravityList[boardIndex] = gravityDictionary[elementName];
            }
            
            if (tileDictionary.ContainsKey(elementName))
            {
                // Layers are appended in the order the pairs appear, so the first tile named for a
                // cell becomes its base type in CreateTiles.
                tileList[boardIndex].Add(tileDictionary[elementName]);
            }
            SwirlGameModeManager.DustSpawnerTarget tutorialStageConfig;
            SwirlGameModeManager.TutorialConfigs.TryGetValue (elementName, out tutorialStageConfig);
            // This config object is the same one the dust tutorial parser added to
            // TutorialTargets, so setting Position here locates that target.
            if (tutorialStageConfig != null)
            {
                tutorialStageConfig.Position = pos;
            }
            
            BalancingPieceVO pieceVo;
            elementsDictionary.TryGetValue (elementName, out pieceVo);
            if (pieceVo != null)
            {
                PieceOperations.CreatePiece(pos, pieceVo);
                continue;
            }
        }
        BoardDataModel.BoardVo.BalancingVo.GravityDirectionList = gravityList;
        BoardDataModel.BoardVo.BalancingVo.TeleportGroupVo = new BalancingTeleportGroupVO ();
        // Enters and exits pair up by index. Each enter needs an exit at the same index, and exits
        // beyond the enter count are ignored.
        for (int i = 0; i < teleportEnters.Count; i ++)
        {
            BoardDataModel.BoardVo.BalancingVo.TeleportGroupVo.TeleportList.Add (new BalancingTeleportVO { EnterPosition = teleportEnters[i], ExitPosition = teleportExits[i] });
        }
        
        CreateTiles (tileList);
        
        RandomArray<PieceColorEnum> randomColor = new RandomArray <PieceColorEnum> (); 
        RandomArray <BalancingPieceVO> randomPiece = new RandomArray <BalancingPieceVO> (); 
        List <BalancingPieceVO> regularPieces = BoardDataModel.BoardBalancingModel.GetBalancingPieceListByGroup (PieceGroupEnum.RegularPiece);
        
        foreach (BalancingPieceVO piece in regularPieces)
        {
            if (piece.Color != PieceColorEnum.None)
            {
                randomColor.Add (piece.Color);
            }
            randomPiece.Add (piece);
        }
        // The fallbacks built from the RegularPiece group apply only when earlier parsers left the
        // color provider or the default piece provider unset.
        if (BoardDataModel.BoardVo.ColorProvider == null)
        {
            BoardDataModel.BoardVo.ColorProvider = randomColor;
        }
        if (BoardDataModel.BoardVo.DefaultPieceProvider == null)
        {
            BoardDataModel.BoardVo.DefaultPieceProvider = randomPiece;
        }
        for (int i = 0; i < levelLayout.randomElementsIndices.Length ; i += 2)
        {
            Point pos = BoardHelper.GetPositionFromIndex (levelLayout.randomElementsIndices[i + 1]);
            int levelElementIndex = levelLayout.randomElementsIndices[i + 0];
            string elementName = levelLayout.elements[levelElementIndex];
            IValueProvider <BalancingPieceVO> provider = null;
            BoardDataModel.BoardVo.PieceProviders.TryGetValue (elementName, out provider);
            // Cells whose element names no registered provider fall back to the board's default
            // provider.
            if (provider == null)
            {
                provider = BoardDataModel.BoardVo.DefaultPieceProvider;
            }

            // Draws up to 10000 candidates for the cell and keeps the first one for which
            // MatchTestCalculator reports no matches. A matching piece is removed with
            // DestroyImmediate before the next draw. Null draws still use up attempts, and if
            // every attempt matches or is null, the cell ends up empty.
            for (int j = 0; j < 10000; j++)
            {
                BalancingPieceVO pieceVo = provider.GetValue ();
                if (pieceVo != null)
                {
                    PieceOperations.CreatePiece(pos, pieceVo);
                    int match = MatchTestCalculator.TestMatches (BoardDataModel.BoardVo, 0).Count;

                    if (match == 0)
                    {
                        break;
                    }
                    else
                    {
                        BoardPieceVO boardPiece;
                        boardPiece = BoardDataModel.BoardVo.GetPieceAtTile (pos);
                        boardPiece.Animation = PieceAnimationClip.DestroyImmediate;
                        BoardDataModel.BoardVo.RemovePieceAtTile (pos);
                    }
                }
            }
        }
        
        // Runs last, so locks find the pieces already placed in their cells.
        FillTiles (tileList);
    }
}
