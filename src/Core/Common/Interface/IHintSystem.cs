/*
 * Updatable hint feature with Init, a hint lookup, and starting and stopping the hint animation.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IHintSystem : IUpdatable
	{
		void Init();

		void GetHint();

		void StartHintAnimation();

		void StopHintAnimation();
	}
}
