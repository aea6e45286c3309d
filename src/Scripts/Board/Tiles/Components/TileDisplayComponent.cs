/*
 * Base display for a board tile. Awake caches the child SkeletonAnimation. Initialize stores the
 * tile data and applies the balancing animation, skin and scale, and subclasses override
 * Initialize and SetSkin.
 */
using UnityEngine;

public class TileDisplayComponent : MonoBehaviour
{
	private BoardTileVO _boardTile;
	protected SkeletonAnimation SkeletonAnimation;

	public BoardTileVO BoardTile {
		get {
			return _boardTile;
		}
	}

	public virtual void Awake()
	{
		SkeletonAnimation = GetComponentInChildren<SkeletonAnimation> ();
	}

	public virtual void Initialize(BoardTileVO boardTileVo)
	{
		_boardTile = boardTileVo;
		BalancingTileVO balancingTileVO = boardTileVo.BalancingTileVo;
		SetAnimation (balancingTileVO.AnimationName);
		SetSkin (balancingTileVO.Skin);
		// Uniform scale; for example, a Scale of 0.5 gives (0.5, 0.5, 0.5).
		transform.localScale = Vector3.one * balancingTileVO.Scale;
	}

	public virtual void SetSkin(string skin){
		// Does nothing if there is no skeleton or the skin is null.
		if(SkeletonAnimation != null && skin != null){
			SkeletonAnimation.skeleton.SetSkin(skin);
			SkeletonAnimation.valid = true;
		}
	}

	public virtual void SetAnimation(string animationName, bool loop = true){
		if(SkeletonAnimation != null && animationName != null){
			SkeletonAnimation.state.SetAnimation(0, animationName, loop);
			SkeletonAnimation.valid = true;
		}
	}
}
