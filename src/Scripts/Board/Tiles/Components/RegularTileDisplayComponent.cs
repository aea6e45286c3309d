/*
 * Draws a regular board tile with Spine. Track 0 holds a light, dark or default skin, and up to
 * sixteen frame pieces each get their own track, chosen by which of the eight neighbours are
 * visible. Initialize picks the skin, resets the skeleton, then lets SetBorder work out every
 * corner and edge piece. After each change, UpdateGraphics lets the skeleton update briefly and
 * then switches it off again. The optional mask object is shown only for non-empty tiles.
 */
using UnityEngine;
using System.Collections;

public class RegularTileDisplayComponent : TileDisplayComponent
{
	[SerializeField]
	private GameObject _mask;

	public override void Initialize (BoardTileVO boardTileVo)
	{
		// A None tile type counts as empty. It gets the "default" skin, no mask, and inner corners
		// only.
		bool emptyTile = boardTileVo.BalancingTileVo.TileType == TileTypeEnum.None;
		string skin = emptyTile ? "default" : (boardTileVo.LightTile ? TileCompositionNameConstants.SkinTypeLight : TileCompositionNameConstants.SkinTypeDark);

		SetSkin (skin);

		bool tileNotEmptyLeft = IsVisibleTile (boardTileVo.NeighbourReference.TileLeft);
		bool tileNotEmptyRight = IsVisibleTile (boardTileVo.NeighbourReference.TileRight);
		bool tileNotEmptyTop = IsVisibleTile (boardTileVo.NeighbourReference.TileTop);
		bool tileNotEmptyBottom = IsVisibleTile (boardTileVo.NeighbourReference.TileBottom);
		
		bool tileNotEmptyTopLeft = IsVisibleTile (boardTileVo.NeighbourReference.TileTopLeft);
		bool tileNotEmptyTopRight = IsVisibleTile (boardTileVo.NeighbourReference.TileTopRight);
		bool tileNotEmptyBottomLeft = IsVisibleTile (boardTileVo.NeighbourReference.TileBottomLeft);
		bool tileNotEmptyBottomRight = IsVisibleTile (boardTileVo.NeighbourReference.TileBottomRight);

		// Clears every track first. For an empty tile, SetBorder never touches tracks 1–4 or 9–16,
		// so without this, pieces from an earlier Initialize would stay visible.
		SkeletonAnimation.Skeleton.SetToSetupPose();
		SkeletonAnimation.state.ClearTracks();
		SetBorder(tileNotEmptyLeft, tileNotEmptyTop, tileNotEmptyRight, tileNotEmptyBottom, tileNotEmptyTopLeft,
			tileNotEmptyTopRight, tileNotEmptyBottomLeft, tileNotEmptyBottomRight, emptyTile);

		if (_mask != null)
		{
			_mask.SetActive(!emptyTile);
		}
	}

	public override void SetSkin(string skin) {
		SkeletonAnimation.skeleton.SetSkin(skin);
		SkeletonAnimation.state.SetAnimation(0, "tile", false);
		UpdateGraphics();
	}

	public void SetBorder(bool left, bool top, bool right, bool bottom, bool topLeft, bool topRight, bool bottomLeft, bool bottomRight, bool selfEmpty)
	{
		// An inner corner needs both orthogonal neighbours visible and the diagonal between them
		// empty. For example, top and left visible with top-left empty puts the up-left
		// innercorner animation on track 5. These are drawn even on an empty tile.
		bool innerUpLeft = top && left && !topLeft;
		bool innerUpRight = top && right && !topRight;
		bool innerDownLeft = bottom && left && !bottomLeft;
		bool innerDownRight = bottom && right && !bottomRight;

		SetBorderVisibility(5, TileCompositionNameConstants.CornerOuterTopLeft, innerUpLeft);
		SetBorderVisibility(6, TileCompositionNameConstants.CornerOuterTopRight, innerUpRight);
		SetBorderVisibility(7, TileCompositionNameConstants.CornerOuterBottomLeft, innerDownLeft);
		SetBorderVisibility(8, TileCompositionNameConstants.CornerOuterBottomRight, innerDownRight);

		// Parts below are only shown if this tile not empty
		if (!selfEmpty)
		{
			// An outer corner needs both orthogonal neighbours and the diagonal to be empty. For
			// example, left, top and top-left all empty shows the up-left outercorner on track 1.
			bool outerUpLeft = !left && !top && !topLeft;
			bool outerUpRight = !right && !top && !topRight;
			bool outerDownLeft = !left && !bottom && !bottomLeft;
			bool outerDownRight = !right && !bottom && !bottomRight;

			// A vertical straight piece runs along a side with no neighbour while the tile above
			// or below exists. For example, top visible with left and top-left empty shows the
			// left edge's upper straight on track 9.
			bool lineUpLeft = top && !left && !topLeft;
			bool lineUpRight = top && !right && !topRight;
			bool lineDownLeft = bottom && !left && !bottomLeft;
			bool lineDownRight = bottom && !right && !bottomRight;

			// Horizontal pieces work the same way for the top and bottom edges. For example, top
			// empty, left visible and top-left empty shows the top edge's left straight on track
			// 13.
			bool lineLeftUp = !top && left && !topLeft;
			bool lineLeftDown = !bottom && left && !bottomLeft;
			bool lineRightUp = !top && right && !topRight;
			bool lineRightDown = !bottom && right && !bottomRight;

			SetBorderVisibility(1, TileCompositionNameConstants.CornerTopLeft, outerUpLeft);
			SetBorderVisibility(2, TileCompositionNameConstants.CornerTopRight, outerUpRight);
			SetBorderVisibility(3, TileCompositionNameConstants.CornerBottomLeft, outerDownLeft);
			SetBorderVisibility(4, TileCompositionNameConstants.CornerBottomRight, outerDownRight);

			SetBorderVisibility(9, TileCompositionNameConstants.VLineTopLeft, lineUpLeft);
			SetBorderVisibility(10, TileCompositionNameConstants.VLineTopRight, lineUpRight);
			SetBorderVisibility(11, TileCompositionNameConstants.VLineBottomLeft, lineDownLeft);
			SetBorderVisibility(12, TileCompositionNameConstants.VLineBottomRight, lineDownRight);

			SetBorderVisibility(13, TileCompositionNameConstants.HLineTopLeft, lineLeftUp);
			SetBorderVisibility(14, TileCompositionNameConstants.HLineTopRight, lineRightUp);
			SetBorderVisibility(15, TileCompositionNameConstants.HLineBottomLeft, lineLeftDown);
			SetBorderVisibility(16, TileCompositionNameConstants.HLineBottomRight, lineRightDown);
		}

		UpdateGraphics ();
	}

	private void UpdateGraphics ()
	{
		// Setting valid lets the skeleton update and render the new tracks. The coroutine turns it
		// off again two frames later.
		SkeletonAnimation.valid = true;
		StartCoroutine (PauseSpineRenderer ());
	}

	private void SetBorderVisibility(int animTrack, string animName, bool visible)
	{
		// A hidden piece clears its track, and a visible piece plays its animation once, without
		// looping. An empty name leaves the track unchanged.
		if (!visible) {
			SkeletonAnimation.state.ClearTrack(animTrack);
		}
		else if(!string.IsNullOrEmpty(animName)) {
			SkeletonAnimation.state.SetAnimation(animTrack, animName, false);
		}
	}

	private bool IsVisibleTile(BoardTileVO boardTileVo)
	{
		// A null neighbour, such as one past the board edge, counts as not visible.
		bool tileNotEmpty = boardTileVo != null && BoardHelper.IsTileNotEmpty(boardTileVo);
		return tileNotEmpty;
	}

	private IEnumerator PauseSpineRenderer ()
	{
		yield return new WaitForEndOfFrame ();
		// Two frames because of Spine.AnimationState doing graphics update queue.
		yield return new WaitForEndOfFrame ();
		SkeletonAnimation.valid = false;
	}
}
