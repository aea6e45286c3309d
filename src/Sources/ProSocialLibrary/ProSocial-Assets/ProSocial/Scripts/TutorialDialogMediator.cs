/*
 * Connects a tutorial dialog to its step data. UpdateDialog localizes the title, message and
 * button text and loads the step's Spine data, and pressing play closes the view.
 */
using strange.extensions.mediation.impl;
using UnityEngine;
using Com.ElroRia.CasualUI;

public class TutorialDialogMediator : Mediator
{
    #region Dependencies

    [Inject]
    public TutorialDialogView View { get; set; }

    [Inject]
    public IResourcesService ResourcesService { get; set; }

    #endregion

    #region Mediator support

    /// <summary>
    /// Register our View with Dependency Injection and set up listeners
    /// </summary>
    public override void OnRegister()
    {
        View.OnPlayPressed.AddListener(OnPlay);
    }

    public override void OnRemove()
    {
        View.OnPlayPressed.RemoveListener(OnPlay);
    }

    private void OnPlay()
    {
        View.Close();
    }

    #endregion

    #region mediator methods

    public void Start()
    {
    }

    public void UpdateDialog(TutorialSequence sequence)
    {
        this.View.SetTitle(Localize.Text(sequence.titleTextID));
        this.View.SetMessage(Localize.Text(sequence.messageTextID));
        this.View.SetButtonText(Localize.Text(sequence.buttonTextID));
        // An animation name of "swap" loads "Tutorials/SkeletonData/tutorial_swap", so each step's
        // skeleton asset must exist under that prefix.
        var pathToSpine = "Tutorials/SkeletonData/tutorial_" + sequence.animationName;
        var skeletonDataAsset = this.ResourcesService.Get<SkeletonDataAsset>(pathToSpine);
        this.View.SetAnimation(skeletonDataAsset);
    }
    #endregion
}
