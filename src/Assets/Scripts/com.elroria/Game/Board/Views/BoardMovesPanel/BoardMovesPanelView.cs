/*
 * Shows the moves left as text, and shows or hides the last-hurrah Spine animation by toggling its
 * GameObject.
 */
using Spine.Unity;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;

public class BoardMovesPanelView : View
{
    [SerializeField]
    private TextMeshPro movesCountText;

    [SerializeField]
    private SkeletonAnimation lastHurrahAnimation;

    public void Construct() {
    }

    public void UpdateView(int movesLeft) {
        movesCountText.text = movesLeft.ToString();
    }

    public void PlayLastHurrahAnimation(bool play = true)
	{
        lastHurrahAnimation.gameObject.SetActive(play);
	}
}
