/// <summary>
/// Collects the key strings for board data nodes and attributes as constants, so every user shares
/// one spelling of each key. Several constants hold the same value, so two names can match one key,
/// and changing one value does not change its twin. BoardEffectFactory uses some of the effect
/// names below as keys of its effect-type table, and uses the line and double-bomb names to pick
/// extra setup.
/// </summary>
public class BoardAttributeNameConstants
{
    /// <summary>
    /// Id and AttrSubBoardId both hold "id", so either constant matches the same key.
    /// </summary>
    public const string Id = "id";
    public const string Name = "name";
    public const string Skin = "skin";
    public const string Prefab = "prefab";
    public const string NodeSubBoard = "subBoard";
    public const string AttrSubBoardId = "id";
    /// <summary>
    /// The two sub-board attribute constants carry the Attr prefix and NodeSubBoard carries the
    /// Node prefix; the values themselves have no prefix.
    /// </summary>
    public const string AttrSubBoardArea = "area";

    public const string NodeGravities = "gravities";
    /// <summary>
    /// NodePieces and Pieces further down both hold "pieces"; editing the value of one leaves the
    /// other unchanged.
    /// </summary>
    public const string NodePieces = "pieces";
    /// <summary>
    /// Node names mostly come in plural and singular pairs, such as pieces/piece, tiles/tile,
    /// descriptors/descriptor, matches/match, combos/combo and shapes/shape.
    /// </summary>
    public const string NodePiece = "piece";

    public const string NodeDescriptors = "descriptors";
    public const string NodeDescriptor = "descriptor";
    /// <summary>
    /// Holds the same string as NodeDescriptor.
    /// </summary>
    public const string Descriptor = "descriptor";

    public const string NodeTiles = "tiles";
    public const string NodeTile = "tile";

    public const string Color = "color";
    public const string Matchable = "matchable";
    public const string Switchable = "switchable";
    public const string Destructible = "destructible";
    public const string Activatable = "activatable";
    public const string Gravity = "gravity";
    public const string States = "states";
    public const string StartState = "startState";
    /// <summary>
    /// The constant is named IsHole, but its key text is "hole"; search data by the value, not the
    /// name.
    /// </summary>
    public const string IsHole = "hole";
    public const string JsonName = "jsonName";
    public const string Width = "width";
    public const string Height = "height";
    public const string Scale = "scale";

    public const string NodeSettingsGlobal = "globalSettings";
    /// <summary>
    /// Settings have two levels with separate keys, global and area.
    /// </summary>
    public const string NodeSettingsArea = "areaSettings";

    public const string NodeFill = "fill";
    public const string NodeFillSettings = "fillSettings";
    public const string PieceFillSettings = "pieceFillSettings";
    /// <summary>
    /// Fill settings split into a general node plus piece and flag variants, and the spawn group
    /// below repeats the same split.
    /// </summary>
    public const string FlagFillSettings = "flagFillSettings";

    public const string NodeSpawn = "spawn";
    public const string NodeSpawnSettings = "spawnSettings";
    public const string NodePieceSpawnSettings = "pieceSpawnSettings";
    public const string NodeFlagSpawnSettings = "flagSpawnSettings";

    public const string NodeModifier = "modifier";
    /// <summary>
    /// Plural of the "subBoard" node name, held as its own separate key.
    /// </summary>
    public const string AttrSubBoards = "subBoards";
    public const string PieceId = "pieceId";
    public const string AttrFlag = "flag";

    public const string AttrProbability = "probability";
    /// <summary>
    /// The key text probabilityIncreasePerMove is longer than the constant name.
    /// </summary>
    public const string AttrProbabilityIncrease = "probabilityIncreasePerMove";
    public const string AttrMinAmount = "minAmount";
    public const string AttrMaxAmount = "maxAmount";
    /// <summary>
    /// There are max limits per game, on board and per move, but min limits only on board and per
    /// move, plus the unscoped AttrMinAmount and AttrMaxAmount.
    /// </summary>
    public const string AttrMaxAmountPerGame = "maxAmountPerGame";
    public const string AttrMaxAmountOnBoard = "maxAmountOnBoard";
    public const string AttrMaxAmountPerMove = "maxAmountPerMove";
    public const string AttrMinAmountOnBoard = "minAmountOnBoard";
    public const string AttrMinAmountPerMove = "minAmountPerMove";
    public const string Amount = "amount";
    public const string TurnNumber = "turnNumber";
    /// <summary>
    /// The name and the value differ in word order: TurnRepeatEvery holds "repeatEveryTurns".
    /// </summary>
    public const string TurnRepeatEvery = "repeatEveryTurns";
    public const string Priority = "priority";

    public const string ActivationTurnNumber = "activationTurnNumber";
    /// <summary>
    /// Activation and deactivation turn numbers form a pair of keys.
    /// </summary>
    public const string DeactivationTurnNumber = "deactivationTurnNumber";

    public const string AttrSinkType = "sinkType";
    public const string AttrSinkTargetPosCamera = "targetPositionCamera";
    public const string AttrSinkTargetPosPiece = "targetPositionPiece";
    public const string AttrSinkActiveArea = "sinkActiveArea";


    // Pieces
    public const string Pieces = "pieces";

    // matches
    public const string NodeMatches = "matches";
    public const string NodeMatch = "match";

    // effects
    public const string NodeEffects = "effects";
    /// <summary>
    /// BoardEffectFactory maps this key to MergeBoardEffect.
    /// </summary>
    public const string NodeMergePiecesEffect = "mergePiecesEffect";
    public const string NodeDefaultEffect = "defaultEffect";

    // transition effects
    public const string DestructionEffectId = "destructionEffectId";
    public const string ActivationEffectId = "activationEffectId";
    public const string SpawnedPieceIds = "spawnedPieceIds";
    
    // game play changes
    public const string MovesMax = "movesMax";
    public const string QuickMatchTestRequired = "quickMatchTestRequired";
    public const string Mode = "mode";
    /// <summary>
    /// BoardEffectFactory maps both this key and RemoveRowEffect to LineBoardEffect and adds the
    /// operations attached to tiles. For this key it also sets a vertical orientation.
    /// </summary>
    public const string RemoveColumnEffect = "removeColumnEffect";
    /// <summary>
    /// Maps to the same class as RemoveColumnEffect, but BoardEffectFactory sets a horizontal
    /// orientation for it.
    /// </summary>
    public const string RemoveRowEffect = "removeRowEffect";
    public const string BackgroundSkin = "backgroundSkin";
    public const string StarsScoreThresholds = "starsScoreThresholds";

    // Combos
    public const string NodeCombos = "combos";
    public const string NodeCombo = "combo";
    /// <summary>
    /// A combo pairs two piece groups, and each group is named by its own key.
    /// </summary>
    public const string PieceGroup1 = "pieceGroup1";
    public const string PieceGroup2 = "pieceGroup2";
    public const string PieceType = "pieceType";
    public const string BlockerPieceType = "blockerPieceType";
    public const string ObjectivePieceType = "objectivePieceType";
    public const string PowerPieceType = "powerPieceType";
    public const string TileType = "tileType";

    // Shape definition
    public const string NodeShapes = "shapes";
    public const string NodeShape = "shape";
    public const string NodePatterns = "patterns";
    public const string NodePattern = "pattern";
    public const string NodeElements = "elements";
    public const string ShapeId = "shapeId";
    public const string Row = "row";

    // BombEffect
    public const string NodeBombEffect = "bombEffect";
    public const string AnimationName = "animationName";
    public const string ShapeOriginX = "shapeOriginX";
    public const string ShapeOriginY = "shapeOriginY";

    // Line bomb
    public const string OriginX = "originX";
    public const string OriginY = "originY";
    public const string HeadX = "headX";
    public const string HeadY = "headY";

    // activation sound effect
    public const string ActivationSoundEffectId = "activationSoundEffectId";
    //Goals
    public const string NodeGoal = "goal";
    /// <summary>
    /// Named GoalTypeAttribute, but holds "levelMode".
    /// </summary>
    public const string GoalTypeAttribute = "levelMode";
    /// <summary>
    /// Holds the same string as AttrGoalValue below.
    /// </summary>
    public const string GoalValueAttribute = "goalValue";
    public const string NodeScrollSettings = "scroll";
    public const string NodeCreatureSettings = "creature";
    public const string NodeGoals = "goals";
    public const string AttrScrollStartPosition = "startPosition";
    public const string AttrScrollPreviewPositions = "previewPositions";
    public const string AttrCreatureChargeBaseValue = "baseCharge";
    public const string AttrCreatureRecommendedCreatureIds = "recommendedCreatureIds";
    public const string AttrCreatureTargetBaseAccuracy = "baseTargetAccuracy";
    public const string AttrGoalValue = "goalValue";
    public const string NodeGoalCollectObjective = "collectObjective";
    public const string AttrGoalCollectAction = "targetAction";
    public const string AttrGoalCollectAmount = "targetAmount";
    public const string AttrGoalCollectTargetColor = "targetPieceColor";
    public const string AttrGoalCollectTargetGroup = "targetPieceGroup";
    public const string AttrGoalCollectTargetId = "targetPieceID";
    public const string AttrGoalCollectTargetFlag = "targetPieceFlag";

    public const string AttrGoalFollowArea = "pieceGoal";
    public const string AttrGoalFollowPiece = "targetPiece";
    public const string AttrGoalFollowScrollDirection = "scrollDirection";
    
    /// <summary>
    /// The only char constant in the class; every other member is a string.
    /// </summary>
    public const char DelimiterGoalCollectCombo = '+';

    // Stacks/Cages/Jams
    public const string TargetHiddenObjectId = "targetHiddenObjectId";
    public const string TargetHiddenObjectType = "targetHiddenObjectType";
    public const string TargetTileLayerId = "targetTileLayerId";
    public const string NodeStack = "stack";
    public const string Replicating = "replicating";
    public const string StackType = "stackType";

    // new combo effects
    public const string NodeDefaultComboEffect = "defaultComboEffect";
    /// <summary>
    /// This key and NodeColorRemovalComboEffect both map to ColorBoardEffect in BoardEffectFactory.
    /// </summary>
    public const string NodeColorRemovalPieceEffect = "colorRemovalPieceEffect";
    public const string NodeColorRemovalComboEffect = "colorRemovalComboEffect";
    /// <summary>
    /// This key and NodeColorChangeComboEffect both map to ColoringBoardEffect in
    /// BoardEffectFactory.
    /// </summary>
    public const string NodeColorChangePieceEffect = "colorChangePieceEffect";
    public const string NodeColorChangeComboEffect = "colorChangeComboEffect";
    /// <summary>
    /// None of the combo keys from here to the end of this group is in BoardEffectFactory's table,
    /// apart from NodeColorChangePieceAndColorRemovalPieceComboEffect. Passing any of the others
    /// there yields a BaseBoardEffect.
    /// </summary>
    public const string NodeBombLineComboEffect = "bombLineComboEffect";
    public const string NodeLinePieceAndLinePieceComboEffect = "linePieceAndLinePieceComboEffect";
    public const string NodeLinePieceAndColorRemovalPieceComboEffect = "linePieceAndColorRemovalPieceComboEffect";
    public const string NodeBombPieceAndColorRemovalComboEffect = "bombPieceAndColorRemovalPieceComboEffect";
    public const string NodeLinePieceAndColorChangeComboEffect = "linePieceAndColorChangeComboEffect";
    public const string NodeBombPieceAndColorChangePieceComboEffect = "bombPieceAndColorChangePieceComboEffect";
    public const string NodeTargetingPieceAndColorChangeComboEffect = "targetingPieceAndColorChangePieceComboEffect";
    public const string NodeTargetingPieceAndColorRemovalComboEffect = "targetingPieceAndColorRemovalPieceComboEffect";
    public const string NodeColorChangePieceAndColorChangePieceComboEffect = "colorChangePieceAndColorChangePieceComboEffect";
    public const string NodeColorRemovalPieceAndColorRemovalPieceComboEffect = "colorRemovalPieceAndColorRemovalPieceComboEffect";
    /// <summary>
    /// Maps to ClearBoardEffect, the only key in BoardEffectFactory's table with that class.
    /// </summary>
    public const string NodeColorChangePieceAndColorRemovalPieceComboEffect = "colorChangePieceAndColorRemovalPieceComboEffect";
    public const string NodeTargetingPieceAndVerticalLinePieceComboEffect = "targetingPieceAndVerticalLinePieceComboEffect";
    public const string NodeTargetingPieceAndHorizontalLinePieceComboEffect = "targetingPieceAndHorizontalLinePieceEffect";
    public const string NodeTargetingPieceAndTargetingPieceComboEffect = "targetingPieceAndTargetingPieceComboEffect";
    public const string NodeTargetingPieceAndBombPieceComboEffect = "targetingPieceAndBombPieceComboEffect";

    // piece combo effects
    public const string NodeTestMatchColor = "testMatchColor";
    public const string Group = "group";
    public const string TestFlag = "testFlag";

    // new piece effects
    public const string NodeTargeting = "targeting";
    public const string NodeTargetTest = "targetTest";
    public const string TargetingType = "targetingType";
    /// <summary>
    /// BoardEffectFactory maps this key to TargetingBoardEffect.
    /// </summary>
    public const string NodeTargetingPieceEffect = "targetingPieceEffect";
    /// <summary>
    /// Maps to BombBoardEffect, like NodeBombEffect. For this key alone, BoardEffectFactory also
    /// attaches BombEffectRadius set to BoardConstants.LargeBombEffectRadius, which is 2.
    /// </summary>
    public const string NodeBombPieceAndBombPieceComboEffect = "bombPieceAndBombPieceComboEffect";
    public const string ScoreValue = "scoreValue";
    public const string TargetingPriority = "targetingPriority";
    public const string Inactive = "inactive";

    // LastHarah effects
    public const string DefaultCreatureEffect = "defaultCreatureEffect";
    public const string MiniMonsterEffect = "miniMonsterEffect";
    public const string HammerBoosterEffect = "hammerBoosterEffect";
    public const string ColorEaterBoosterEffect = "colorEaterBoosterEffect";
    public const string CrossBoosterEffect = "crossBoosterEffect";
    public const string ExtraMovesEffect = "extraMovesEffect";


    //Level message
    public const string Type = "type";
    public const string ScoreMultiplier = "scoreMultiplier";
    public const string Column = "column";
    public const string Layers = "layers";
    public const string Locked = "locked";
    public const string Score = "score";
    public const string Cascades = "cascades";

    public const string Messages = "messages";
    public const string TextId = "textId";
    public const string AudioId = "audioId";

    //GameMode
    public const string ModeGameSettings = "gameSettings";
    public const string ModeGameProperty = "gameProperty";
    public const string Value = "value";

    /// <summary>
    /// Entry and exit positions each take separate column and row keys.
    /// </summary>
    public const string EnterColumn = "enterColumn";
    public const string EnterRow = "enterRow";
    public const string ExitColumn = "exitColumn";
    public const string ExitRow = "exitRow";

    // Effect shape
    public const string EffectShapeId = "effectShapeId";

    // Jam source
    public const string IsJamSource = "isJamSource";

    // Reveal tile
    public const string RevealTile = "revealTile";

    // Creature Reveal Effect
    public const string CreatureRevealEffect = "creatureRevealEffect";

    // LastHurrah
    public const string LastHurrayEffect = "lastHurrayEffect";

    // Score type
    public const string ScoreType = "scoreType";
}
