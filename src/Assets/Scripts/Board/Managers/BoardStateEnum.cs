// States below Idle are settled back to Idle by BoardStateManager once nothing retains them;
// Settling comes first so a fresh board starts below Idle. Won and Lost end the level.
public enum BoardStateEnum
{
	Settling,
	SwitchingPieces,
	Shuffling,
	ShowingObjective,
	ShowingTutorial,
	PlayingLastHurrah,
	UsingBooster,
	Idle,
	Won,
	Lost
}
