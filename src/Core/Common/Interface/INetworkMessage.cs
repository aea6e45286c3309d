/*
 * Outgoing message state: the command id, the time last sent, timeout and sleep time, reply wait,
 * attached data, success and sent flags, and a trial count beside a read-only MaxTrials.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface INetworkMessage
	{
		int Command { get; }

		long LastTimeSent { get; set; }

		long TimeOut { get; set; }

		long SleepTime { get; set; }

		bool WaitForReply { get; set; }

		NetworkAttachable NetworkAttachable { get; }

		bool Successful { get; set; }

		bool Sent { get; set; }

		int Trials { get; set; }

		int MaxTrials { get; }
	}
}
