using System;

/// <summary>
/// Unix time stamps (UTC) in seconds or milliseconds.
/// </summary>
public static class TimeStampUtil
{
	/// <summary>
	/// The current time in seconds, plus the given offset in seconds.
	/// </summary>
	public static int GetCurrentTime(int offset = 0)
	{
		return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() + offset;
	}

	public static long GetCurrentTimeMilli()
	{
		return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
	}

	/// <summary>
	/// Seconds from now until the given time stamp; negative once it has passed.
	/// </summary>
	public static int GetSecondsTill(int timeStamp)
	{
		return timeStamp - GetCurrentTime();
	}

	/// <summary>
	/// The offset of the device's local time from UTC.
	/// </summary>
	public static TimeSpan GetUtcOffset()
	{
		return TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
	}
}
