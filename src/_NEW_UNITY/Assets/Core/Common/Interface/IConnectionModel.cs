/*
 * Connection settings and state: host, port and zone, an attempt counter and its limit, login,
 * approval and full-connection flags, and ping and server times as longs, which resetPingTime
 * resets.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IConnectionModel
	{
		string Host { get; set; }

		int Port { get; set; }

		string Zone { get; set; }

		int ConnectionAttempts { get; set; }

		int MaxConnectionAttempts { get; set; }

		bool FirstLogin { get; set; }

		bool UseApprovalServer { get; set; }

		bool FullyConnected { get; set; }

		long LastPingReceivedTime { get; set; }

		long LastPingSendTimeMs { get; set; }

		long ServerTimeMs { get; set; }

		void resetPingTime();
	}
}
