/*
 * Renders one board piece and runs its animation life cycle. SetBoardPiece binds a BoardPieceVO;
 * each Update then copies the piece's display position and consumes the one-shot Animate flag to
 * pick a clip. UpdateDisplay draws that clip either with a sprite (creature pieces) or with a
 * skeleton taken from AnimationsContainer's pool and parented under SkeletonRoot. Spawn, Highlight
 * and DestroyLayer fall back to Idle when they finish; Destroy waits for its clip, after which
 * DestroyPiece releases the skeleton, deactivates the object and unbinds the piece.
 */
using System;
using UnityEngine;
using Spine;
using Object = UnityEngine.Object;
using com.elroria.ggLog;

[RequireComponent(typeof(BoxCollider))]
public class PieceDisplay : MonoBehaviour
{
    private SpriteRenderer _spriteRenderer;

    private BoardPieceVO _boardPiece;
    public BoardPieceVO BoardPiece
    {
        get
        {
            return _boardPiece;
        }
    }

    public BalancingPieceVO BalancingPiece
    {
        get
        {
            // Valid only while a piece is bound; once DestroyPiece clears _boardPiece, this access
            // throws.
            return _boardPiece.BalancingPieceVo;
        }
    }

    /// <summary>
    /// The clip being shown, as distinct from _boardPiece.Animation, the clip requested; Update
    /// compares the two to notice the first Destroy request.
    /// </summary>
    public PieceAnimationClip AnimationClip;
    /// <summary>
    /// Read each frame by the shader, slot and sorting components on this object; null while
    /// drawing with a sprite or drawing nothing.
    /// </summary>
    public SkeletonAnimation CurrentSkeletonAnimation;
    public GameObject SkeletonRoot;

    public void SetBoardPiece(BoardPieceVO boardPiece)
    {
        _boardPiece = boardPiece;
        // The collider is sized after scaling because CalculateColliderSize divides by the new
        // scale.
        transform.localScale = Vector3.one * BalancingPiece.Scale;
        CalculateColliderSize();
        SetColliderEnabled(true);

        // Spread pieces show Spawn at once; other groups queue Idle through the Animate flag for
        // the next Update.
        switch (BalancingPiece.Group)
        {
            case PieceGroupEnum.SpreadPiece:
                // Both clips are set so that Update's finished-transient check later moves the
                // piece to Idle.
                AnimationClip = _boardPiece.Animation = PieceAnimationClip.Spawn;

                UpdateDisplay();
                break;
            default:
                _boardPiece.Animation = PieceAnimationClip.Idle;
                _boardPiece.Animate = true;
                break;
        }
    }

    private BoxCollider _collider;

    /// <summary>
    /// Reparents the pooled object without keeping its world pose and names it after the skeleton.
    /// The result is null if that object has no SkeletonAnimation, a case SetAnimationDescription
    /// logs.
    /// </summary>
    private SkeletonAnimation GetSekeletonAnimation(string animationName)
    {
        GameObject spineGameObject;
        spineGameObject = AnimationsContainer.Instance.GetSkeletonFromPool(animationName);

        spineGameObject.transform.SetParent(SkeletonRoot.transform, false);
        spineGameObject.name = animationName;

        return spineGameObject.GetComponent<SkeletonAnimation>();
    }

    public void UpdateDisplay()
    {
        if (_boardPiece.Animation == PieceAnimationClip.None)
        {
            DisableRender();
            return;
        }

        if (_spriteRenderer == null)
        {
            _spriteRenderer = GetComponent<SpriteRenderer>();
        }

        // Creature pieces draw with the sprite; every other group draws with a pooled skeleton.
        switch (BalancingPiece.Group)
        {
            case PieceGroupEnum.CreaturePiece:
                UseSpriteToRender(true);
                // For creature pieces UpdateUnitySprite returns at once, so only the renderer
                // switch above takes effect.
                UpdateUnitySprite();
                break;
            default:
                UseSpineToRender(true);
                UpdateSpineAnimation();
                break;
        }
    }

    protected void ResetSkeletonAnimation(SkeletonAnimation animation)
    {
        BoardHelper.RestartSkeletonAnimation(CurrentSkeletonAnimation);
    }

    /// <summary>
    /// Deactivates the skeleton's object and drops the reference; does nothing when no skeleton is
    /// held.
    /// </summary>
    private void ReturnCurrentSkeletonAnimationToPool()
    {
        if (CurrentSkeletonAnimation != null)
        {
            CurrentSkeletonAnimation.gameObject.SetActive(false);
            CurrentSkeletonAnimation = null;
        }
    }

    public void SetAnimationDescription(PieceAnimationDescriptor descriptor)
    {
        // The old skeleton is released before a new one is fetched, so the previous one is not
        // left active beside it.
        ReturnCurrentSkeletonAnimationToPool();

        SkeletonAnimation animation = GetSekeletonAnimation(descriptor.Skeleton);

        CurrentSkeletonAnimation = animation;

        if (CurrentSkeletonAnimation == null)
        {
            GGLog.LogError("Missing skeleton animation: " + descriptor.Skeleton, LogMessageType.PRESENTATION);
            return;
        }

        CurrentSkeletonAnimation.AnimationName = descriptor.Animation;
        CurrentSkeletonAnimation.loop = descriptor.Loop;
        string skin = BalancingPiece.Skin;
        // descriptor.Skin is a format string in which {0} gets the lowercased piece color and {1}
        // the balancing skin: "{0}_{1}" with color Red and skin "leaf" gives "red_leaf".
        if (descriptor.Skin != null)
        {
            skin = string.Format(descriptor.Skin, BalancingPiece.Color.ToString().ToLower(), BalancingPiece.Skin);
        }
        CurrentSkeletonAnimation.initialSkinName = skin;
        // Runs after the name, loop and initial skin are set, so the restart uses them.
        ResetSkeletonAnimation(CurrentSkeletonAnimation);
    }

    protected void UpdateSpineAnimation()
    {
        try
        {
            PieceGroupEnum group = BalancingPiece.Group;

            // The descriptor is chosen by displayed clip, piece group and piece state; if the
            // lookup throws ArgumentException, the error is logged and the current skeleton stays.
            PieceAnimationDescriptor descriptor = AnimationsContainer.Instance.GetPieceAnimation(AnimationClip, group, _boardPiece.CurrentState);

            SetAnimationDescription(descriptor);
        }
        catch (ArgumentException exception)
        {
            GGLog.LogError(exception.ToString(), LogMessageType.PRESENTATION);
        }
    }

    protected void UpdateUnitySprite()
    {
        if (BalancingPiece.Group == PieceGroupEnum.CreaturePiece)
        {
            return;
        }

        if (_spriteRenderer != null)
        {
            string animation = "Board/Pieces/" + BalancingPiece.Skin;
            _spriteRenderer.sprite = Resources.Load<Sprite>(animation);
        }
    }

    protected void DisableRender()
    {
        ReturnCurrentSkeletonAnimationToPool();
        _spriteRenderer.enabled = false;
    }

    protected void UseSpriteToRender(bool useSprite)
    {
        UseSpineToRender(!useSprite);
    }

    /// <summary>
    /// Switching to the sprite releases the skeleton; switching to Spine only hides the sprite and
    /// leaves the caller to fetch a skeleton.
    /// </summary>
    protected void UseSpineToRender(bool useSpine)
    {
        if (CurrentSkeletonAnimation != null && !useSpine)
        {
            ReturnCurrentSkeletonAnimationToPool();
        }

        if (_spriteRenderer != null)
        {
            _spriteRenderer.enabled = !useSpine;
        }
    }

    /// <summary>
    /// Needs a current skeleton; track 0 counts as done when it is empty or its time has reached
    /// its end time.
    /// </summary>
    public bool AnimationComplete()
    {
        TrackEntry trackEntry = CurrentSkeletonAnimation.state.GetCurrent(0);
        if (trackEntry == null)
        {
            return true;
        }

        if (trackEntry.Time >= trackEntry.EndTime)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Groups listed here play the Destroy clip before removal; any other group is removed at once.
    /// </summary>
    private bool ShouldShowDestroyAnimation(PieceGroupEnum group)
    {
        return group == PieceGroupEnum.NormalPiece ||
               group == PieceGroupEnum.SpreadPiece ||
               group == PieceGroupEnum.TargetPiece ||
               group == PieceGroupEnum.BlockerStackedPiece ||
               group == PieceGroupEnum.BlockerColoredPiece ||
               group == PieceGroupEnum.ColorRemovePiece ||
               group == PieceGroupEnum.ColorChangePiece ||
               group == PieceGroupEnum.BlockerMovablePiece;
    }

    void Update()
    {
        if (_boardPiece != null)
        {
            transform.localPosition = _boardPiece.PositionDisplay;

            if (_boardPiece.Animate)
            {
                // Animate is a one-shot request, cleared first so that each request is handled
                // once.
                _boardPiece.Animate = false;

                switch (_boardPiece.Animation)
                {
                    case PieceAnimationClip.DestroyImmediate:
                        DestroyPiece();
                        break;
                    case PieceAnimationClip.Destroy:
                        SetColliderEnabled(false);

                        // A repeated Destroy request while the clip already plays is ignored, so
                        // the clip does not restart.
                        if (AnimationClip != PieceAnimationClip.Destroy)
                        {
                            if(ShouldShowDestroyAnimation(BalancingPiece.Group))
                            {
                                // This is the first round of setting the destroy animation
                                AnimationClip = PieceAnimationClip.Destroy;
                            }
                            else
                            {
                                DestroyPiece();
                            }
                        }
                        break;
                    default:
                        AnimationClip = _boardPiece.Animation;
                        break;
                }

                // DestroyPiece may have cleared _boardPiece in the switch above.
                if (_boardPiece != null)
                {
                    UpdateDisplay();
                }
            }

            // Transient clips fall back to Idle once their track has finished.
            if ((AnimationClip == PieceAnimationClip.Spawn ||
            AnimationClip == PieceAnimationClip.Highlight ||
            AnimationClip == PieceAnimationClip.DestroyLayer) && AnimationComplete())
            {
                AnimationClip = PieceAnimationClip.Idle;
                UpdateDisplay();
            }

            if (AnimationClip == PieceAnimationClip.Destroy)
            {
                if (AnimationComplete())
                {
                    DestroyPiece();
                }
            }

            // Set correct sorting order for spine display
            if (CurrentSkeletonAnimation != null && _boardPiece.CurrentState > 0)
            {
                // CurrentSkeletonAnimation is null after DestroyPiece, so the check above stops
                // before reading the cleared _boardPiece.
                var renderer = GetComponentInChildren<MeshRenderer>();

                if (renderer != null)
                {
                    // The state's numeric value becomes the sorting order, so state 3 gives order
                    // 3; state 0 leaves the order as it was.
                    renderer.sortingOrder = (int)_boardPiece.CurrentState;
                }
            }
        }
    }

    /// <summary>
    /// Restores defaults before deactivating: the collider is on, the sprite goes back to the
    /// "BoardPieces" layer at order 0, the skeleton is released, the scale is 1 with a matching
    /// collider, and both clips are None before the piece reference is dropped.
    /// </summary>
    public void DestroyPiece()
    {
        SetColliderEnabled(true);

        if (_spriteRenderer)
        {
            _spriteRenderer.sortingLayerName = "BoardPieces";
            _spriteRenderer.sortingOrder = 0;
        }

        ReturnCurrentSkeletonAnimationToPool();

        transform.localScale = Vector3.one * 1f;
        CalculateColliderSize();
        gameObject.SetActive(false);
        _boardPiece.Animation = AnimationClip = PieceAnimationClip.None;
        _boardPiece = null;
    }

    public void CalculateColliderSize()
    {
        if (_collider == null)
        {
            _collider = GetComponent<BoxCollider>();
        }

        // Dividing by the scale keeps the collider one unit wide in the parent's space: scale 0.8
        // gives size 1.25, and 1.25 times 0.8 is 1.
        _collider.size = new Vector3(1f / transform.localScale.x, 1f / transform.localScale.y, 1f / transform.localScale.x);
    }

    public void SetColliderEnabled(bool active)
    {
        BoxCollider boxCollider = GetComponent<BoxCollider>();

        if (boxCollider != null)
        {
            boxCollider.enabled = active;
        }
    }
}
