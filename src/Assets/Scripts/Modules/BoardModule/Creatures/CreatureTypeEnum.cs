// Blob is the default creature; the others follow LevelGoalEnum (Collect, Smash, Splash, Swirl).
public enum CreatureTypeEnum
{
	Blob,
	Koala,
	Armadillo,
	Elephant,
	Parrot
}
