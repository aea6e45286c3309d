namespace com.elroria.cyleNor
{
	/// <summary>
	/// The message types CyleNor's users name; each has the value of the GGLog type of the same name.
	/// </summary>
	public enum LogMessageType
	{
		AUDIO = (int)com.elroria.ggLog.LogMessageType.AUDIO,
		BOARD = (int)com.elroria.ggLog.LogMessageType.BOARD,
		FACEBOOK = (int)com.elroria.ggLog.LogMessageType.FACEBOOK,
		UI = (int)com.elroria.ggLog.LogMessageType.UI,
		UI_SYSTEM = (int)com.elroria.ggLog.LogMessageType.UI_SYSTEM
	}
}
