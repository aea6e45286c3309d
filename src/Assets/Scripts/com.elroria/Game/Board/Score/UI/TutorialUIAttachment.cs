/*
 * Fits the tutorial animation to its holder the same way, but the baseline sizes are fixed
 * constants. Start scales the mesh uniformly by the holder's size ratio, an aspect correction and
 * OriginalScale.
 */
using UnityEngine;

public class TutorialUIAttachment : MonoBehaviour {

    public RectTransform TutorialAnimationHolder;

    public const float OriginalScale = 150;
    public const float HolderOriginalWidth = 625.8799f;
    public const float HolderOriginalHeight = 272.79944f;
    public const float BoundsOriginalWidth = 3.9927073f;
    public const float BoundsOriginalHeight = 2.461258f;
    public const float BoundsOriginalAspect = 1.6222222f;

    // Start is called before the first frame update
    void Start() {
        Rescale();
    }

    // Scales the tutorial animation to fit the holder
    public void Rescale() {
        var b = GetComponent<MeshRenderer>().bounds.size;

        var holder = TutorialAnimationHolder.rect;
        var sizeScale = Mathf.Min(holder.width / HolderOriginalWidth, holder.height / HolderOriginalHeight);
        var currentAspect = b.x / b.y;
        // This factor never exceeds 1. For example, a current aspect of 1.8 gives min(1.8/1.622,
        // 1.622/1.8), which is about 0.9.
        float boundsScale = Mathf.Min(currentAspect / BoundsOriginalAspect, BoundsOriginalAspect / currentAspect); ;
        transform.localScale = Vector3.one * sizeScale * boundsScale * OriginalScale;
    }
}
