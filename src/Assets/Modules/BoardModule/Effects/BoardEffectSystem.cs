/*
 * Keeps a list of running board effects and initializes each one as it is added. Each update that
 * isn't disabled advances every effect by the frame time and removes it in place once it reports
 * Completed; the index is not advanced after a removal.
 */
using System.Collections.Generic;

public class BoardEffectSystem : IBoardEffectSystem, IUpdatable
{
	readonly List<IBoardEffect> _effects;

	public BoardEffectSystem()
	{
		_effects = new List<IBoardEffect>();
	}

	public void AddEffect(IBoardEffect effect)
	{
		effect.Initialize();
		_effects.Add(effect);
	}

	public void Initialize()
	{
	}

	public void Destroy()
	{
	}
	
	public bool Disabled { get; set; }

	public void Update(float deltaTime)
	{
		if (Disabled)
		{
			return;
		}

		for (int i = 0; i < _effects.Count;)
		{
			IBoardEffect effect = _effects[i];
			effect.Update(deltaTime);
			
			if (effect.Completed)
			{
				_effects.RemoveAt(i);
			}
			else
			{
				i++;
			}
		}
	}
}
