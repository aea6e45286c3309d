/*
 * Shows a reward badge with its amount and optional icon beside a localized button label; the
 * badge is toggled from outside through UpdateRewardView.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using strange.extensions.mediation.impl;

public class FacebookIncentivizeButtonView : View
{
    public GameObject RewardView;
    public TextMeshProUGUI RewardCollectText;
    public TextMeshProUGUI RewardAmount;
    public Image RewardImage;

    protected override void Start()
    {
        base.Start();
        if(RewardCollectText != null)
        {
            RewardCollectText.text = Localize.Text("button_facebookIncentivize_text");
        }
    }

    /// <summary>
    /// The amount is written even when show is false, and a null sprite keeps whatever image was
    /// set before.
    /// </summary>
    public void UpdateRewardView(bool show, int amount, Sprite rewardSprite = null)
    {
        RewardView.SetActive(show);

        if(RewardAmount != null)
        {
            RewardAmount.text = amount.ToString();
        }

        if(RewardImage != null && rewardSprite != null)
        {
            RewardImage.sprite = rewardSprite;
        }
    }
}
