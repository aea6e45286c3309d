/*
 * Plays several non-looping Spine animations at once, one per child skeleton, and hides itself
 * only after every started one has completed. Activate pairs the i-th child skeleton with
 * AnimationNames[i] and, when given, Skins[i], counting each one it starts. OnAnimationComplete
 * counts down; at zero it deactivates the object, resets its transform and restarts all child
 * skeletons. LateUpdate applies ShaderOverride to each skeleton's materials every frame.
 */
using Spine;
using UnityEngine;

public class MultipleAnimationEffectComponent : MonoBehaviour
{
	public Shader ShaderOverride;
	protected SkeletonAnimation[] SkeletonAnimations;
	public bool SetToSetupPose = true;

	/// <summary>
	/// Number of started animations still running, shared by the completion handlers of all child
	/// skeletons.
	/// </summary>
	private int _playingAnimationsCount = 0;

	public Vector2 StartPosition { get; set; }
	public string[] AnimationNames { get; set; }
	public string[] Skins { get; set; }

	public virtual void Activate()
	{
		SkeletonAnimations = GetComponentsInChildren<SkeletonAnimation>();

		if (SkeletonAnimations != null && SkeletonAnimations.Length > 0)
		{
			// Stops at the shorter array: 3 child skeletons with 2 names start only the first two
			// and count 2, while Reset still restarts all three.
			for (int i = 0; i < SkeletonAnimations.Length && i < AnimationNames.Length; i++)
			{
				SkeletonAnimations[i].state.Complete += this.OnAnimationComplete;
				_playingAnimationsCount++;
				SkeletonAnimations[i].state.ClearTracks();

				// Skins may be null or shorter than the names; skeletons past its end keep their
				// current skin.
				if (Skins != null && i < Skins.Length)
				{
					SkeletonAnimations[i].skeleton.SetSkin(Skins[i]);
				}

				SkeletonAnimations[i].AnimationName = AnimationNames[i];
				if (SetToSetupPose)
				{
					SkeletonAnimations[i].Skeleton.SetToSetupPose();
				}
				SkeletonAnimations[i].state.SetAnimation(0, AnimationNames[i], false);
			}
		}
		gameObject.transform.localPosition = BoardHelper.GetSpacePosition(StartPosition.x, StartPosition.y);
	}

	protected void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
	{
		_playingAnimationsCount--;
		if (_playingAnimationsCount <= 0)
		{
			gameObject.SetActive(false);
			Reset();
		}
	}

	private void Reset()
	{
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		transform.localScale = Vector3.one;
		for (int i = 0; i < SkeletonAnimations.Length; i++)
		{
			BoardHelper.RestartSkeletonAnimation(SkeletonAnimations[i]);
		}
	}

	public void LateUpdate()
	{
		for (int i = 0; i < SkeletonAnimations.Length; i++)
		{
			var skeletonAnimation = SkeletonAnimations[i];
			if (skeletonAnimation != null)
			{
				if (ShaderOverride != null)
				{
					var renderer = skeletonAnimation.GetComponentInChildren<MeshRenderer>();

					if (renderer != null)
					{
						foreach (var material in renderer.materials)
						{
							material.shader = ShaderOverride;
						}
					}
				}
			}
		}
	}
}
