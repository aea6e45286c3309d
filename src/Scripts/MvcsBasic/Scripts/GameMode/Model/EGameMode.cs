public enum EGameMode
{
	Offline,
	Online
}
