/*
 * Each frame finds the sibling PieceDisplay, caching it after the first lookup, and walks the
 * slots of that display's current skeleton when one is set.
 */
using UnityEngine;
using Spine;

public class ChangeSlotMaterialComponent : MonoBehaviour
{
    private PieceDisplay _pieceDisplay;

    public bool Active;

    public Material material;

    public void Start()
    {
    }

	public void LateUpdate()
    {
        if (_pieceDisplay == null)
        {
            _pieceDisplay = GetComponent<PieceDisplay>();
        }

        SkeletonAnimation skeletonAnimation = _pieceDisplay.CurrentSkeletonAnimation;

        if (skeletonAnimation != null)
        {
            foreach (Spine.Slot slot in skeletonAnimation.skeleton.Slots)
            {
            }
        }
    }
}
