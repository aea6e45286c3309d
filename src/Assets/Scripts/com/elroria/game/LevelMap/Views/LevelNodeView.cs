/*
 * Renders a level node with a Spine skeleton and a TextMeshPro label. A status change picks a skin
 * from the level goal and an animation name. The animation is either an idle loop or a one-shot
 * transition whose completion runs a callback. The label's outline material follows the status and
 * goal. The Status field is updated before the animations play, so the mediator can read the
 * target state at once.
 */
using System;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using strange.extensions.mediation.api;
using strange.extensions.mediation.impl;

public class LevelNodeView : View {
    public event System.Action OnPressed = () => { };

    [Serializable]
    public class GoalOutlineMaterial
    {
        public LevelGoalEnum Goal;
        public Material Material;
    }

    [Header("Label")]
    [SerializeField] private TextMeshPro _label = null;

    [Header("Animations")]
    [SerializeField] private SkeletonAnimation _skeletonAnimation;

    public LevelStatusEnum Status;
    public GoalOutlineMaterial[] GoalMaterials;
    public Material LockedMaterial;
    public Material DefaultMaterial;

    /// <summary>
    /// Last skin applied, reapplied after each skeleton reset.
    /// </summary>
    private string _skin;


    public void SetLabel(string text)
    {
        _label.text = text;
    }

    /// <summary>
    /// Locked nodes keep whatever skin they had. Completed nodes loop star_N_idle, so 2 stars gives
    /// star_2_idle.
    /// </summary>
    public void SetStatus(LevelStatusEnum status, int stars = 0, LevelGoalEnum goal = LevelGoalEnum.None)
    {
        Status = status;

        switch (status)
        {
            case LevelStatusEnum.COMPLETED:
                SetSkin(GetSkinByGoal(goal));
                SetAnimation("star_" + stars + "_idle");
                break;
            case LevelStatusEnum.CURRENT:
                SetSkin(GetSkinByGoal(goal));
                SetAnimation("current_idle");
                break;
            case LevelStatusEnum.LOCKED:
                SetAnimation("locked_idle");
                break;
        }

        UpdateTextOutlineColor(status, goal);
    }

    /// <summary>
    /// Only 1 to 3 stars play, once, as star_1 to star_3; other counts change nothing and the
    /// callback is not called.
    /// </summary>
    public void EarnStars(int stars, System.Action callback = null)
    {
        if (stars > 0 && stars <= 3)
        {
            Status = LevelStatusEnum.COMPLETED;
            SetAnimation("star_" + stars, false, callback);
        }
    }

    /// <summary>
    /// Plays locked_to_current once, then loops current_idle, updates the outline and runs the
    /// callback.
    /// </summary>
    public void Unlock(LevelGoalEnum goal, System.Action callback = null)
    {
        Status = LevelStatusEnum.CURRENT;
        SetSkin(GetSkinByGoal(goal));
        SetAnimation(
			"locked_to_current", 
			false, 
			() =>
        {
            SetAnimation("current_idle");
            UpdateTextOutlineColor(LevelStatusEnum.CURRENT, goal);

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// Decides by the Status field, not the status argument. Locked uses LockedMaterial; otherwise
    /// the first entry matching the goal is used, falling back to DefaultMaterial. A null choice
    /// keeps the current material.
    /// </summary>
    public void UpdateTextOutlineColor(LevelStatusEnum status, LevelGoalEnum goal)
    {
        Material newSharedMaterial = DefaultMaterial;
        if (Status != LevelStatusEnum.LOCKED)
        {
            foreach (GoalOutlineMaterial gom in GoalMaterials)
            {
                if (gom.Goal == goal)
                {
                    newSharedMaterial = gom.Material;
                    break;
                }
            }
        }
        else
        {
            newSharedMaterial = LockedMaterial;
        }

        if (newSharedMaterial != null)
        {
            _label.fontSharedMaterial = newSharedMaterial;
        }
    }

    public void OnPressedDispatcher()
    {
        OnPressed();
    }

    private void SetSkin(string skin)
    {
        // A null skin is skipped, so _skin keeps the last skin actually set.
        if (_skeletonAnimation != null && skin != null)
        {
            _skin = skin;
            _skeletonAnimation.skeleton.SetSkin(skin);
            _skeletonAnimation.valid = true;
        }
    }

    /// <summary>
    /// Resets the skeleton and reapplies the remembered skin before setting the animation on track
    /// 0. The callback is hooked to the animation state's Complete event.
    /// </summary>
    private void SetAnimation(string animationName, bool loop = true, System.Action callback = null)
    {
        _skeletonAnimation.Reset();
        SetSkin(_skin);
        if (_skeletonAnimation != null && animationName != null)
        {
            _skeletonAnimation.state.SetAnimation(0, animationName, loop);
            _skeletonAnimation.valid = true;
            _skeletonAnimation.state.Complete += delegate (Spine.AnimationState state, int index, int count)
            {
                if (callback != null)
                {
                    callback();
                }
            };
        }
    }

    private string GetSkinByGoal(LevelGoalEnum goal)
    {
        switch (goal)
        {
            case LevelGoalEnum.Splash:
                return "splash_node";
            case LevelGoalEnum.Smash:
                return "smash_node";
            case LevelGoalEnum.Swirl:
                return "swirl_node";
            case LevelGoalEnum.Collect:
                return "collect_node";
            default:
                return string.Empty;
        }
    }
}
