/*
 * Displays a reward with a title, message and image, plus either a count or an infinity image, in
 * front of a glow that turns continuously. OnAttachToWindow binds the Continue action, hides the
 * StarsBar attachment and sets the texts. Its last title assignment, the daily gift title, is the
 * one that stays unless SetDialogTitle replaces it. Both Continue and CloseWindow dispatch
 * OnContinuePressed and close the window, so listeners hear about the dialog ending either way.
 */
#region Using Directives

using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine.UI;
using TMPro;
using Com.ElroRia.CasualUI;
using Events = UnityEngine.Events;

#endregion

/// <summary>
/// Reward Dialog View
/// </summary>
public class RewardDialogView : View, IWindowListener
{
    #region Constants

    /// <summary>
    /// Degrees per second around Z; at -20 the glow completes a full turn every 18 seconds.
    /// </summary>
    public const float GlowRotationSpeed = -20.0f;

    #endregion

    #region Fields

    public TextMeshProUGUI Title;
    public TextMeshProUGUI Message;
    public TextMeshProUGUI RewardCount;
    public Image Glow;
    public Image RewardImage;
    public Image InfinityImage;
    public IActionButton ContinueButton;

    private IWindow _window;

    private float _glowRotation;

    public Signal OnContinuePressed = new Signal();    

    #endregion

    #region Public Methods

    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        ContinueButton = window.GetAction<IActionButton>("Continue");

        if (ContinueButton != null)
        {
            _window.Title = Localize.Text("dialog_facebookIncentivize_button");
            ContinueButton.Text = Localize.Text("dialog_facebookIncentivize_title");
            ContinueButton.Listener = ContinuePressed;
        }

        _window.GetAttachment("StarsBar").SetActive(false);
        _window.Title = Localize.Text("dialog_dailyGift_title");
    }

    public void OnAnimationEvent(string eventText)
    {
    }

    public void OnCloseWindow()
    {
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }

    #endregion

    /// <summary>
    /// Continue button pressed
    /// </summary>
    #region Private Methods

    private void ContinuePressed()
    {
        this.OnContinuePressed.Dispatch();
        _window.Close();
    }

    public void CloseWindow()
    {
        this.OnContinuePressed.Dispatch();
        _window.Close();
    }

    #endregion

    private void Update()
    {
        // The angle accumulates per frame scaled by deltaTime, so the turning speed does not
        // depend on frame rate; at 0.02 seconds per frame it changes by -0.4 degrees.
        this._glowRotation += RewardDialogView.GlowRotationSpeed * UnityEngine.Time.deltaTime;
        this.Glow.transform.localRotation = UnityEngine.Quaternion.Euler(0f,0f,this._glowRotation);
    }

    public void SetDialogTitle(string title)
    {
        _window.Title = title;
    }

    public void SetDialogButtonText(string text)
    {
        ContinueButton.Text = text;
    }

    public void SetReward(UnityEngine.Sprite rewardImage, string rewardTitle, string rewardMessage, string rewardCount, bool rewardCountInfinity = false)
    {
        RewardImage.sprite = rewardImage;
        Title.text = rewardTitle;
        Message.text = rewardMessage;
        // An unlimited reward hides the count text and shows the infinity image instead, and
        // rewardCount is then ignored.
        if (rewardCountInfinity)
        {
            this.RewardCount.gameObject.SetActive(false);
            this.InfinityImage.gameObject.SetActive(true);
        }
        else
        {
            this.RewardCount.gameObject.SetActive(true);
            this.InfinityImage.gameObject.SetActive(false);
            RewardCount.text = rewardCount;
        }

    }
}
