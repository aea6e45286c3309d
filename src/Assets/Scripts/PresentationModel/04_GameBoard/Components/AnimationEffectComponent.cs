/*
 * Plays one non-looping Spine animation on a child skeleton, placed at a board position, and hides
 * itself when the animation ends. Activate must run after StartPosition, AnimationName and Skin
 * are set; it hooks the skeleton's completion event, whose handler deactivates the object, zeroes
 * its transform and restarts the skeleton through BoardHelper. LateUpdate reapplies ShaderOverride
 * every frame while a skeleton is present.
 */
using Spine;
using UnityEngine;

public class AnimationEffectComponent : MonoBehaviour
{
    public Shader ShaderOverride;
    /// <summary>
    /// Found in Activate and null until then, so LateUpdate does nothing before the first
    /// activation.
    /// </summary>
    protected SkeletonAnimation SkeletonAnimation;
    public bool SetToSetupPose = true;

    public Vector2 StartPosition { get; set; }
    public string AnimationName { get; set; }
    public string Skin { get; set; }
    
    public virtual void Activate()
    {
        SkeletonAnimation = GetComponentInChildren<SkeletonAnimation>();

        if (SkeletonAnimation != null)
        {
            SkeletonAnimation.state.Complete += this.OnAnimationComplete;
            // Clearing tracks first drops whatever a reused effect was still playing.
            SkeletonAnimation.state.ClearTracks();

            if (Skin != null)
            {
                SkeletonAnimation.skeleton.SetSkin(Skin);
            }

            SkeletonAnimation.AnimationName = AnimationName;
            // The setup pose is optional; when it runs it comes after the skin change.
            if (SetToSetupPose)
            {
                SkeletonAnimation.Skeleton.SetToSetupPose();
            }
            SkeletonAnimation.state.SetAnimation(0, AnimationName, false);
        }
        // StartPosition holds board coordinates that BoardHelper converts to a local position;
        // this runs even when no skeleton was found.
        gameObject.transform.localPosition = BoardHelper.GetSpacePosition(StartPosition.x, StartPosition.y);
    }

    protected void OnAnimationComplete(Spine.AnimationState state, int trackIndex, int loopCount)
    {
        gameObject.SetActive(false);
        Reset();
    }

    private void Reset()
    {
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        BoardHelper.RestartSkeletonAnimation(SkeletonAnimation);
    }

    public void LateUpdate()
    {
        if (SkeletonAnimation != null)
        {
            if (ShaderOverride != null)
            {
                var renderer = SkeletonAnimation.GetComponentInChildren<MeshRenderer>();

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
