using strange.extensions.signal.impl;
using UnityEngine;

/// <summary>
/// Dispatches GameTickSecondsSignal once for every second of game time (e.g. for countdowns).
/// </summary>
public class GameTickManager : Singleton<GameTickManager>
{
	private readonly Signal _gameTickSecondsSignal = new Signal();

	private float _secondsSinceTick;

	public Signal GameTickSecondsSignal
	{
		get { return _gameTickSecondsSignal; }
	}

	private void Update()
	{
		_secondsSinceTick += Time.deltaTime;
		while (_secondsSinceTick >= 1f)
		{
			_secondsSinceTick -= 1f;
			_gameTickSecondsSignal.Dispatch();
		}
	}
}
