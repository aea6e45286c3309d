/*
 * Shows one tutorial step: a title, a message, a play button and a looping Spine animation.
 * OnAttachToWindow binds the Play action to OnPlayPressed and shows the animal image. The mediator
 * then fills in the texts and calls SetAnimation. Pressing play only dispatches the signal, and
 * its listener decides whether to call Close.
 */
using System.Collections;
using System.Collections.Generic;
using com.elroria.cyleNor;
using Com.ElroRia.CasualUI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;

public class TutorialDialogView : View, IWindowListener
{
    #region Fields

    public IActionButton PlayButton;

    public TextMeshProUGUI Title;
    public TextMeshProUGUI Message;

    public SkeletonAnimation SkeletonAnimation;

    public Signal OnPlayPressed = new Signal();

    private IWindow _window;
    
    private float _animationDuration;

    #endregion

    #region Public Methods

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        PlayButton = window.GetAction<IActionButton>("Play");

        if (PlayButton != null)
        {
            PlayButton.Text = Localize.Text("tutorial_dialog_button");
            PlayButton.Listener = PlayPressed;
        }

        _window.GetAttachment("AnimalImage").SetActive(true);
    }

    public void OnAnimationEvent(string eventText)
    {
    }

    public void OnCloseWindow()
    {
    }

    #endregion

    #region Private Methods

    public void Close()
    {
        StopCoroutine(this.PlayAnimationLooped());
        if(_window != null) _window.Close();
    }

    private void PlayPressed()
    {
        this.OnPlayPressed.Dispatch();
    }

    public void SetTitle(string text)
    {
        this.Title.text = text;
    }

    public void SetMessage(string text)
    {
        this.Message.text = text;
    }

    /// <summary>
    /// Relies on OnAttachToWindow having found the Play action.
    /// </summary>
    public void SetButtonText(string text)
    {
        this.PlayButton.Text = text;
    }

    public void SetAnimation(SkeletonDataAsset skeletonDataAsset)
    {
        this.SkeletonAnimation.skeletonDataAsset = skeletonDataAsset;

        BoardHelper.RestartSkeletonAnimation(SkeletonAnimation);

        // Rescaling is deferred by one frame through the yield in RescaleAnimation.
        this.StartCoroutine(RescaleAnimation());

        // The end time of the animation on track 0 becomes the loop period; with no current entry,
        // the animation is not looped.
        var entry = SkeletonAnimation.state.GetCurrent(0);
        if (entry != null)
        {
            this._animationDuration = entry.EndTime;
            this.StartCoroutine(PlayAnimationLooped());
        }
    }

    private IEnumerator RescaleAnimation()
    {
        yield return 0;
        base.GetComponentInChildren<TutorialUIAttachment>().Rescale();
    }

    private IEnumerator PlayAnimationLooped()
    {
        while (true)
        {
            // Each pass waits the full animation length and then restarts it, so an end time of
            // 2.5 restarts the skeleton every 2.5 seconds.
            yield return new WaitForSeconds(this._animationDuration);
            BoardHelper.RestartSkeletonAnimation(SkeletonAnimation);
        }
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    #endregion
}
