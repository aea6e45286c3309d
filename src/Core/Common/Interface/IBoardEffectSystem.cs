/*
 * Updatable collector of board effects that are added through AddEffect.
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IBoardEffectSystem : IUpdatable
	{
		void AddEffect(IBoardEffect effect);
	}
}
