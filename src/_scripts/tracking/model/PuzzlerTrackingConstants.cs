/// <summary>
/// Holds the event id 120 shared by the board-state start and finish tracking events.
/// </summary>
public class PuzzlerTrackingConstants
{
	public const int EVENT_ID_BOARD_STATE = 120;
}
