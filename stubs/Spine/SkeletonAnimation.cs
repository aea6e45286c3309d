// Stand-in for spine-unity (global namespace in this project): SkeletonAnimation, SkeletonDataAsset, AtlasAsset.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public SkeletonDataAsset skeletonDataAsset;
	public string initialSkinName;
	public string AnimationName;
	public bool loop;
	public bool valid;

	private Spine.Skeleton _skeleton;
	private Spine.AnimationState _state;
	private SkeletonAnimation _owner;

	// The skeleton and animation state belong to this component: one made by Instantiate (a field copy) builds its own on first use.
	public Spine.Skeleton skeleton
	{
		get
		{
			if (!ReferenceEquals(_owner, this))
				Reset();
			return _skeleton;
		}
	}

	public Spine.Skeleton Skeleton
	{
		get { return skeleton; }
	}

	public Spine.AnimationState state
	{
		get
		{
			if (!ReferenceEquals(_owner, this))
				Reset();
			return _state;
		}
	}

	// Advances the animation state by the frame's time.
	private void Update()
	{
		state.Update(Time.deltaTime);
	}

	// Builds a fresh skeleton with the initial skin and a fresh animation state (earlier Complete listeners are dropped),
	// and starts AnimationName on track 0.
	public void Reset()
	{
		_owner = this;
		_skeleton = new Spine.Skeleton();
		if (!string.IsNullOrEmpty(initialSkinName))
			_skeleton.SetSkin(initialSkinName);
		_state = new Spine.AnimationState();
		if (!string.IsNullOrEmpty(AnimationName))
			_state.SetAnimation(0, AnimationName, loop);
	}
}

public class SkeletonDataAsset : ScriptableObject
{
	public AtlasAsset[] atlasAssets;

	// Nothing is loaded, so there is nothing to clear.
	public void Reset()
	{
	}
}

public class AtlasAsset : ScriptableObject
{
	// Nothing is loaded, so there is nothing to clear.
	public void Reset()
	{
	}
}
