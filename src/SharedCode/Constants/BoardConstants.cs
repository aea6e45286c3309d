/*
 * Gathers board-wide settings in one static class. It holds resource paths for configs, prefabs,
 * effects, skins and backgrounds, along with pool names, a pool size, gravity and shockwave
 * tuning, bomb radii, move score thresholds and glow names. Most members are const, but
 * BoardDisplayOffset is a writable static field. The arrays and the dictionary are readonly
 * references whose contents can still be changed.
 */
using System.Collections.Generic;
using UnityEngine;

public static class BoardConstants
{
    /// <summary>
    /// The same six strings that PieceColorMethods.GetColorSkin returns for the six colors.
    /// </summary>
    public static readonly string[] ColorSkins = new[] { "red", "blue", "green", "yellow", "orange", "violet" };
    public const string AnimationsConfigFile = "Config/Definitions/animations_definitions";
    public const string PieceDefinitionConfigFile = "Config/Definitions/pieces_definitions";
    public const string TileDefinitionConfigFile = "Config/Definitions/tiles_definitions";
    public const string GameDefinitionConfigFile = "Config/Definitions/gameplay_definitions";
    public const string ScoreDefinitionConfigFile = "Config/Definitions/score_definitions";
    public const string LevelDefinitionPath = "Levels/";
    public const string TilePrefabRoot = "Board/Tiles/";

    public const string TileRegularPrefabName = "Board/Tiles/Regular";
    public const string TileWaterPrefabName = "Board/Tiles/Water";
    public const string TileLockPrefabName = "Board/Tiles/Lock";

    public const string PiecePrefabName = "Board/BoardPiece";
    public const string BoardPieceSkeletonFolder = "Board/Skeletons/";

    /// <summary>
    /// BoardPieceFactory adds this to a cell's column and row to get its display position, so cell
    /// (0, 0) maps to (0.5, 0.5).
    /// </summary>
    public static Vector2 BoardDisplayOffset = new Vector2(0.5f, 0.5f);

    public const string CollectPieceShader = "Puzzler/FlyingShader";
    /// <summary>
    /// Holds an entry only for Koala, so indexing it with any other creature type throws
    /// KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<CreatureTypeEnum, float> CollectAnimationTime = new Dictionary<CreatureTypeEnum, float>
    {
            {CreatureTypeEnum.Koala, 2.292f }
    };

    public const string ColorBombEffectShader = "Puzzler/FlyingShader";
	
	public const string BeetleGoalImage = "UI/Goals/Images/icon_collect";
    public const string BeetleGoalAnimation = "UI/Goals/Animations/collect_hud";


    // only temporarily effect classes are mapped
    public const string BoardEffectFolder = "";
    // Temporarily mapping entity names, until we have meta data for effect entities
    public const string ScoreTextEffectEntityName = "Board/Effects/ScoreTextEffect";
    public const string LineBombEffectEntityName = "Board/Effects/BombLine";
    public const string LastHurrahEntityName = "Board/Effects/LastHurrah";
    public const string TileHightlightEntityName = "Board/Effects/HighlightTile";
    public const string MatchGlowEntityName = "Board/Effects/MatchGlowEffect";
    public const string InvalidBoosterPositionEntityName = "Board/Effects/InvalidBoosterPosition";
    public const string BlockBombEffectEntityName = "Board/Effects/BombBlock";
    public const string LineBlockComboEffectEntityName = "Board/Effects/LineBlockCombo";
    public const string LockRemoveEffectEntityName = "Board/Effects/LockRemove";
    public const string ColorBombBeamEffectEntityName = "Board/Effects/ColorBombBeam";
    public const string ColoringBombBeamEffectEntityName = "Board/Effects/ColoringBombBeam";
    public const string LastHurrahParticleEntityName = "Board/Effects/LastHurrahParticle";
    public const string FocusedPieceEffectEntityName = "Board/Effects/FocusedPieceEffect";
    public const string GoodMoveEffectEntityName = "Board/Effects/GoodMove";
    public const string ColorColoringComboEntityName = "Board/Effects/ColorColoringCombo";
    public const string CollectEffectEntityName = "Board/Effects/CollectEffect";

    // Temporarily mapping animation names, until we have meta data for animations.
    public const string BoardPieceIdleAnimation = "idle";
    public const string BoardPieceTargertingPieceStartAnimation = "start";
    public const string BoardPieceTargertingPieceMoveAnimation = "fly";

    /// <summary>
    /// StartPoolSize, 81, equals this value squared (9 × 9).
    /// </summary>
    public const int BoardViewportSize = 9;


    public const string BoardPiecePool = "BoardPiecePool";
    public const string RegularTilePool = "RegularTilePool";
    public const string WaterTilePool = "WaterTilePool";
    public const string BoardPieceScorePool = "BoardPieceScorePool";

    public const string MovementIndicatorPrefabPath = "Board/CreatureMovementIndicator";

    public const string CreatureSkinsPath = "Board/Creatures/";
    public const string Elephant = "elephant";
    public const string Koala = "koala";
    public const string Armadillo = "armadillo";
    public const string Parrot = "parrot";

    public const string PiecesSpritesPath = "Board/Pieces/";
    public const string AnimationsPath = "Board/Animations/";

    // Pools
    public const int StartPoolSize = 81;

    public const int FlyingSortingOrder = 99;

    /// <summary>
    /// The max velocity is exactly twice the acceleration (15.762162 × 2 = 31.524324).
    /// </summary>
    public const float BoardGravityMaxVelocity = 31.524324f;
    public const float BoardGravityAcceleration = 15.762162f;
    public const float BoardGravityBounceMinVelocity = 6.304865f;
    public const float BoardGravityBounceMultiplier = 0.12f;
    public const float BoardGravityShockwaveVelocity = 2.1016216f;
    public const float MinShockwaveDistance = 0.9f;
    public const float ShockwaveMultiplier = 0.2f;
    public const float ShockwaveTime = 0.4f;

    /// <summary>
    /// Shockwave radii are floats, separate from the integer bomb effect radii further down.
    /// </summary>
    public const float NormalBombShockwaveRadius = 5;
    public const float LargeBombShockwaveRadius = 9;

    public const int DefaultCreatureMovesCount = 3;

    public const float ChargedHitBoxSize = 1.666f;

    public const int NormalBombEffectRadius = 1;
    /// <summary>
    /// BoardEffectFactory attaches this value for the double-bomb combo; NormalBombEffectRadius is
    /// the smaller value.
    /// </summary>
    public const int LargeBombEffectRadius = 2;

    public const float ScoreBarMargin = 1.2f;

    /// <summary>
    /// An upper bound on shuffle attempts, given as a count.
    /// </summary>
    public const int MaxShuffelIterations = 10000;

    /// <summary>
    /// Thresholds fall from epic to good: 300, 220, 160.
    /// </summary>
    public const int EpicMoveScore = 300;
    public const int RareMoveScore = 220;
    public const int GoodMoveScore = 160;

    public const string BackgroundPath = "Board/Backgrounds/";
    /// <summary>
    /// Starts with BackgroundPath and adds a file-name prefix after it.
    /// </summary>
    public const string BackgroundPathPrefix = "Board/Backgrounds/board_background_episode";

    public const string ValidDown = "valid_down";
    public const string ValidUp = "valid_up";
    public const string ValidLeft = "valid_left";
    public const string ValidRight = "valid_right";
    public const string InvalidDown = "invalid_down";
    public const string InvalidUp = "invalid_up";
    public const string InvalidLeft = "invalid_left";
    public const string InvalidRight = "invalid_right";

    /// <summary>
    /// This array runs up, down, right, left, while InvalidGlows runs down, up, left, right, so the
    /// same index names different directions in the two arrays.
    /// </summary>
    public static readonly string[] ValidGlows = new[] { ValidUp, ValidDown, ValidRight, ValidLeft };
    public static readonly string[] InvalidGlows = new[] { InvalidDown, InvalidUp, InvalidLeft, InvalidRight };

    /// <summary>
    /// Ends in "tutorial_", so it is a prefix rather than a full path.
    /// </summary>
    public const string TutorialSkeletonDataPath = "Tutorials/SkeletonData/tutorial_";

    public const float TutorialDialogDelay = 0.5f;

    public const float DefaultPieceScale = 1.0f;
    public const float DefaultTileScale = 1.0f;

    public const int DustSpreadRadius = 1;
}
