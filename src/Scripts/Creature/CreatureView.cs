using com.elroria.ggLog;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// The creature on the board: plays its charged, move, tapped, cover and collect animations.
/// </summary>
public class CreatureView : View
{
	[SerializeField]
	private Animator _animator;

	public void Charged(bool charged)
	{
		_animator.SetBool(CreatureAnimationConstants.ChargedBool, charged);
	}

	public void Move(BoardDirectionEnum direction, int count, bool destroy)
	{
		GGLog.Log("Creature moves " + direction + " over " + count + " tiles", LogMessageType.CREATURES);

		_animator.SetBool(CreatureAnimationConstants.ChargedBool, false);
		_animator.SetBool(CreatureAnimationConstants.Destroy, destroy);
		_animator.SetBool(CreatureAnimationConstants.Move, true);
	}

	public void Stop()
	{
		_animator.SetBool(CreatureAnimationConstants.Move, false);
	}

	public void Collect()
	{
		_animator.SetTrigger(CreatureAnimationConstants.CollectTrigger);
	}

	public void Tapped()
	{
		_animator.SetTrigger(CreatureAnimationConstants.TappedTrigger);
	}

	public void Cover()
	{
		_animator.SetTrigger(CreatureAnimationConstants.CoverTrigger);
	}
}
