using UnityEngine;

namespace Core.Net
{
	/// <summary>
	/// The reachability of the internet as Unity reports it
	/// </summary>
	public class UnityInternetReachabilityProvider : IReachabilityStatusProvider
	{
		// NetworkReachabilityStatus has the values of Unity's NetworkReachability
		public NetworkReachabilityStatus InternetReachability => (NetworkReachabilityStatus)Application.internetReachability;
	}
}
