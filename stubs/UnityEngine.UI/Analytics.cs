// Stand-in for UnityEngine.Analytics (Unity Analytics): events are dropped (no analytics backend here).
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
		}

		public static void Transaction(string productId, decimal amount, string currency)
		{
		}
	}
}
