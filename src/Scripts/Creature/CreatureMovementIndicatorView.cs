using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// Arrows around the charged creature: one for each direction it can move to. No data hides them all.
/// </summary>
public class CreatureMovementIndicatorView : View
{
	public class MovementIndicatorData
	{
		public int Right;
		public int Up;
		public int Left;
		public int Down;
	}

	[SerializeField]
	private GameObject _rightIndicator;

	[SerializeField]
	private GameObject _upIndicator;

	[SerializeField]
	private GameObject _leftIndicator;

	[SerializeField]
	private GameObject _downIndicator;

	public void UpdateMovementInidicator(MovementIndicatorData movementIndicatorData)
	{
		_rightIndicator.SetActive(movementIndicatorData != null && movementIndicatorData.Right > 0);
		_upIndicator.SetActive(movementIndicatorData != null && movementIndicatorData.Up > 0);
		_leftIndicator.SetActive(movementIndicatorData != null && movementIndicatorData.Left > 0);
		_downIndicator.SetActive(movementIndicatorData != null && movementIndicatorData.Down > 0);
	}
}
