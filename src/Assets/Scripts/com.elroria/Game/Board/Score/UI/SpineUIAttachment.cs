/*
 * Scales a Spine mesh so it fits its holder rectangle, measured against a baseline recorded in the
 * editor. While Populate is ticked, Update (which also runs in edit mode) copies the current local
 * scale, renderer bounds and holder size into the Original fields. Start then rescales once from
 * that baseline.
 */
using UnityEngine;
using strange.extensions.signal.impl;

[ExecuteInEditMode]
public class SpineUIAttachment : MonoBehaviour
{
    public RectTransform AnimationHolder;
    public bool ScaleBounds;

    [Header("Auto-Populated")]
    public bool Populate;
    public Vector3 OriginalScale;
    public Vector2 OriginalHolder;
    public Vector2 OriginalBounds;

    // Start is called before the first frame update
    void Start()
    {
        Rescale();
    }

    // Scales the animation to fit the holder
    void Rescale()
    {
        var b = GetComponent<MeshRenderer>().bounds.size;

        var holder = AnimationHolder.rect;
        // Taking the smaller ratio makes the mesh fit on both axes. For example, a 300x100 holder
        // against a 600x100 baseline gives min(0.5, 1) = 0.5.
        var sizeScale = Mathf.Min(holder.width / OriginalHolder.x, holder.height / OriginalHolder.y);
        float boundsScale = 1;
        if (ScaleBounds)
        {
            var currentAspect = b.x / b.y;
            var originalAspect = OriginalBounds.x / OriginalBounds.y;
            // Comparing the aspects both ways and taking the minimum keeps this factor at or below
            // 1. For example, a current aspect of 2 against a baseline of 1.6 gives min(1.25, 0.8)
            // = 0.8.
            boundsScale = Mathf.Min(currentAspect / originalAspect, originalAspect / currentAspect);
        }
        transform.localScale = OriginalScale * sizeScale * boundsScale;
    }

    public void Update()
    {
        if (Populate)
        {
            OriginalScale = transform.localScale;
            OriginalBounds = GetComponent<MeshRenderer>().bounds.size;
            if (AnimationHolder != null)
            {
                OriginalHolder = new Vector2(AnimationHolder.rect.width, AnimationHolder.rect.height);
            }

        }
    }
}
