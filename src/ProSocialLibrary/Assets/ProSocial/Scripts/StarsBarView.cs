/*
 * Shows zero to three stars with a Spine skeleton. ShowStars jumps straight to the idle pose for a
 * count. AnimateStars plays a transition from the stored count to a higher one, then settles into
 * that count's idle loop. StarsCount holds the last requested count, and the stars object is
 * hidden when the count is zero and whenever the component is enabled or disabled.
 */
using System;
using Spine;
using UnityEngine;
using com.elroria.cyleNor;
using strange.extensions.mediation.impl;

/// <summary>
/// Star View
/// </summary>
[ExecuteInEditMode]
public class StarsBarView : View
{
	#region Fields

    [SerializeField]
    GameObject StarsBackground;

    [SerializeField]
    GameObject Stars;

    [SerializeField] 
    private SkeletonAnimation _skeletonAnimation;

    [HideInInspector] 
	public int StarsCount;
    #endregion

	#region Public Methods

	/// <summary>
	/// Run setup after Unity's Object setup
	/// </summary>
	public new void Start()
	{
		base.Start();

		HideAllStars();
	}

    public void OnEnable()
    {
        HideAllStars();
        StarsBackground.SetActive(true);
    }

    public void OnDisable()
    {
        HideAllStars();
        StarsBackground.SetActive(false);
    }

    public void HideAllStars()
    {
        Stars.SetActive(false);
    }

   
    public void ShowStars(int amount)
    {
        // Out-of-range input is clamped, so 5 shows three stars with key "star3_idle" and -1 hides
        // them.
        var stars = Mathf.Clamp(amount, 0, 3);
        StarsCount = stars;

        if (StarsCount == 0)
        {
            HideAllStars();
            return;
        }

        Stars.SetActive(true);
        var animKey = "star" + StarsCount + "_idle";
        SetAnimation(animKey);
    }

	public void AnimateStars (int amount) {

        var oldStarsCount = StarsCount;
	    StarsCount = amount;

        // Only increases animate; an equal or lower amount falls back to the static display and
        // logs a warning.
        if (amount <= oldStarsCount)
	    {
	        ShowStars(amount);
            CyleNor.LogWarning("Can't animate stars from " + oldStarsCount + " to " + amount + ".", LogMessageType.UI);
	        return;
	    }

        Stars.SetActive(true);
	    // Going from 1 to 3 plays "star 1 to 3" once, then on completion loops the idle
	    // "star3_idle", built from StarsCount at that moment.
	    var key = "star " + oldStarsCount + " to " + amount;

        SetAnimation(key, false, () =>
        {
            var animKey = "star" + StarsCount + "_idle";
            SetAnimation(animKey);
        });
	    return;
    }

    #endregion

    #region Private Methods

    private void SetAnimation(string animationName, bool loop = true, Action callback = null)
    {
        BoardHelper.RestartSkeletonAnimation(_skeletonAnimation);

        if (_skeletonAnimation != null && animationName != null)
        {
            _skeletonAnimation.state.SetAnimation(0, animationName, loop);
            _skeletonAnimation.valid = true;


            // On completion the optional callback runs; AnimateStars uses it to chain into the
            // idle loop.
            _skeletonAnimation.state.Complete += delegate(Spine.AnimationState state, int index, int count)
            {
                if (callback != null)
                    callback();
            };
        }
    }
     

    #endregion
}
