/// <summary>
/// String names for the creature's animation parameters, its "Base Layer" and its animation states,
/// plus RotationDuration. The parameter names are capitalised while the state names are lowercase,
/// so the two sets are not interchangeable.
/// </summary>
public class CreatureAnimationConstants
{
	public const string Move = "Move";
	public const string Destroy = "Destroy";
	public const string ChargedBool = "Charged";
	public const string TappedTrigger = "Tapped";
	public const string CoverTrigger = "Cover";
	public const string CollectTrigger = "Collect";

	public const string BaseLayer = "Base Layer";

	public const string CoverStateName = "cover";
	public const string IdleStateName = "idle";
	public const string TappedStateName = "tapped";
	public const string StartMoveStateName = "start_move";
	public const string MoveStateName = "move";
	public const string ChargingStateName = "charging";
	public const string ChargedStateName = "charged";
	public const string CollectStateName = "collect";
	public const float RotationDuration = 0.05f;
}
