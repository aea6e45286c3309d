/// <summary>
/// Animation state names and track indices. Each string is used as a lookup name, so it must match
/// the name in the animation asset exactly, including case.
/// </summary>
public class BoardAnimationStateConstants
{
	/// <summary>
	/// Name of the animation state for floaters in shuffle
	/// </summary>
	public const string ShuffleFloaterAnimation = "animation";

	/// <summary>
	/// Name of the animation state for color change targeting projectiles 
	/// </summary>
	public const string ColorChangeTargetAnimation = "projectile";

	/// <summary>
	/// Name of the animation state for idle
	/// </summary>
	public const string PieceStateIdle = "idle";

	/// <summary>
	/// Name of the animation state for remove
	/// </summary>
	public const string PieceStateRemove = "remove";

	/// <summary>
	/// Name of the animation state for spawn
	/// </summary>
	public const string PieceStateSpawn = "spawn";

	/// <summary>
	/// Name prefix for the layer animation states
	/// </summary>
	public const string PieceStateLayer = "layer_";

	/// <summary>
	/// Name of the animation state for powerup pieces
	/// </summary>
	public const string PieceStateActive = "active";

	/// <summary>
	/// Name of the animation state for powerup to bomb transition
	/// </summary>
	public const string PieceStateTransition = "transition";

	/// <summary>
	/// Name of the animation state when a piece first shows up on the board from deck
	/// </summary>
	public const string PieceStateIdleShow = "idle_show";

	/// <summary>
	/// Name of the animation state when a piece disappears from the board without pop/collect fx
	/// </summary>
	public const string PieceStateIdleHide = "idle_hide";

	public const string PieceStateHide = "hide";

	/// <summary>
	/// Name suffix added to the layer animation states if the layer is filled
	/// </summary>
	public const string PieceStateLayerFilledSuffix = "_filled";


	/// <summary>
	/// Line-bomb combo removal states, one for each order of the two directions.
	/// </summary>
	public const string BombLineComboVerticalHorizontal = "remove_vertical_horizontal";
	public const string BombLineComboHorizontalVertical = "remove_horizontal_vertical";

	/// <summary>
	/// Track indices for layered playback. States on different tracks can play at the same time,
	/// and a higher track is applied over a lower one. None of these constants uses index 3.
	/// </summary>
	public const int StateBaseTrackIndex = 0;
	public const int StateSpawnTrackIndex = 1;
	public const int StateActiveTrackIndex = 2;
	public const int StateLayerSetupTrackIndex = 4;
	public const int StateGlowTrackIndex = 5;
	public const int StatePreOperationTrackIndex = 6;
	public const int StateOperationTrackIndex = 7;
	public const int StateAfterOperationTrackIndex = 8;

	public const string TeleposterStateEntry = "entry";
	public const string TeleposterStateEntryTop = "entry_top";
	public const string TeleposterStateExit = "exit";
	public const string TeleposterStateExitTop = "exit_top";

	public const string Reveal = "reveal_flux";

	/// <summary>
	/// Active has the same value as PieceStateActive, so both names select the same state.
	/// </summary>
	public const string PieceStateShow = "show";
	public const string PieceStateCollection = "collect";
	public const string Active = "active";
	public const string PieceStateActiveStart = "remove_start";
	public const string PieceStateActiveLoop = "remove_active";

	public const string TutorialAnimation = "tutorial";
	public const string PieceStateRemoveByPowerpiece = "remove_by_powerpiece";

	public const string HammerBooster = "hammer_booster";
	public const string TornadoBooster = "tornado_booster";
	public const string TornadoBoosterDown = "tornado_booster_down";
	public const string TornadoBoosterUp = "tornado_booster_up";
	public const string TornadoBoosterXFlipped = "tornado_booster_x_flipped";
	public const string ColorEater = "color_eater";
    public const string BorderParticlesInnercorner = "border_particles_innercorner";
    public const string BorderParticlesOutercorner = "border_particles_outercorner";
    public const string BorderParticlesStraight = "border_particles_straight";

    /// <summary>
    /// RevealTile and RevealTile2 are separate states, and each needs its own entry in the asset.
    /// </summary>
    public const string RevealBorderLeft = "reveal_border_left";
	public const string RevealBorderRight = "reveal_border_right";
	public const string RevealBorderTop = "reveal_border_top";
	public const string RevealBorderBottom = "reveal_border_bottom";
	public const string RevealTile = "reveal_tile";
	public const string RevealTile2 = "reveal_tile2";

}
