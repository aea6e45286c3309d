/*
 * Each frame pushes a property block onto the mesh renderer of the sibling PieceDisplay's current
 * skeleton. With Active set, the block sets "_StencilVal" to 1; otherwise an empty block is
 * pushed, which drops any earlier override.
 */
using UnityEngine;
using Spine;

public class ChangeShaderComponent : MonoBehaviour
{
    private PieceDisplay _pieceDisplay;

    public bool Active;

    private MaterialPropertyBlock mpb = new MaterialPropertyBlock();

    public void Start()
    {
    }

	public void LateUpdate()
    {
        if (_pieceDisplay == null)
        {
            _pieceDisplay = GetComponent<PieceDisplay>();
        }

        // Assumes a PieceDisplay on the same object; it is looked up once and cached.
        SkeletonAnimation skeletonAnimation = _pieceDisplay.CurrentSkeletonAnimation;

        if (skeletonAnimation != null)
        {
            MeshRenderer meshRenderer = skeletonAnimation.GetComponentInChildren<MeshRenderer>();

            if (meshRenderer != null)
            {
                if (!Active)
                {
                    mpb.Clear();
                }

                else
                {
                    mpb.SetFloat("_StencilVal", 1f);
                }

                meshRenderer.SetPropertyBlock(mpb);
            }
        }
    }
}
