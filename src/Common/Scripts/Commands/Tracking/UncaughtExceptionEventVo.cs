public class UncaughtExceptionEventVo
{
	public string StackTrace { get; set; }
	public string ExceptionName { get; set; }
}
