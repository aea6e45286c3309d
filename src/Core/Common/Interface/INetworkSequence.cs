/*
 * Chain of commands built with Append, which reports Finalized and Failed and raises
 * SequenceFailed.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface INetworkSequence
	{
		event SequenceResult SequenceFailed;

		bool Finalized { get; }

		bool Failed { get; }

		NetworkSequence Append(int commandID, NetworkAttachable attachable);
	}
}
