/*
 * Each frame sets the sorting order of the mesh renderer under the current skeleton to
 * SortingOrder, taking the skeleton from the sibling PieceDisplay when there is one and otherwise
 * from the child found in Awake. Because this runs in LateUpdate, after every Update, it overrides
 * the order PieceDisplay.Update sets.
 */
using UnityEngine;

public class SortingOrderOverrideComponent : MonoBehaviour
{
    public int SortingOrder;
    public PieceDisplay _pieceDisplay;

    private SkeletonAnimation _skeletonAnimation;

    public void Awake()
    {
        _pieceDisplay = GetComponent<PieceDisplay>();
        _skeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
    }

	public void LateUpdate()
    {
        if (_pieceDisplay != null)
        {
            _skeletonAnimation = _pieceDisplay.CurrentSkeletonAnimation;
        }
        if (_skeletonAnimation != null)
        {
            var renderer = _skeletonAnimation.GetComponentInChildren<MeshRenderer>();

            if (renderer != null)
            {
                renderer.sortingOrder = SortingOrder;
            }
        }
    }
}
