using System.Collections.Generic;

namespace Com.Cytavik.Puzzler.Runtime
{
	/// <summary>
	/// A custom analytics event: its name and its parameters (may be null).
	/// </summary>
	public class CustomAnalyticsVO
	{
		public string EventName;
		public Dictionary<string, object> Parameters;
	}
}
