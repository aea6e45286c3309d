/*
 * Updatable last-hurrah sequence with a settable state and a Play call.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface ILastHurrah : IUpdatable
	{
		LastHurrahStateEnum State { get; set; }

		void Play();
	}
}
