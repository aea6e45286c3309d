namespace com.elroria.ggLog
{
	/// <summary>
	/// The area a log message comes from; GGLog writes it before the message, e.g. "[NETWORK] ...".
	/// </summary>
	public enum LogMessageType
	{
		AUDIO,
		BI,
		BOARD,
		CREATURES,
		FACEBOOK,
		FILELOADING,
		LOCALIZATION,
		NETWORK,
		OPERATIONS,
		PRESENTATION,
		SHOP,
		STARTUP,
		TRACKING,
		UI,
		UI_SYSTEM
	}
}
