/*
 * Window content for the lost-level dialog. When attached, it wires the window's TryAgain button
 * to the public tryAgain event and hides the stars bar. The mediator supplies texts and images and
 * closes the window through CloseWindow.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[ExecuteInEditMode]
public class LoseDialogView : View, IWindowListener
{
	public event UnityAction tryAgain;

	public Image CharacterImage;
	public Image ObjectiveImage;
	public GameObject LevelObjectives;
	public TextMeshProUGUI MessageText;
	public TextMeshProUGUI LevelText;
	public TextMeshProUGUI ObjectiveText;

	private IActionButton _tryAgainButton;

	private IWindow _window;

	public void SetLevelText(string text)
	{
		LevelText.text = text;
	}

	public void SetObjectiveText(string text)
	{
		ObjectiveText.text = text;
	}

    public void SetMessageText(string text)
    {
        MessageText.text = text;
    }

	public void OnAttachToWindow(IWindow window)
	{
		_window = window;
		// The button is optional, and without it tryAgain is never raised from here. The StarsBar
		// attachment, by contrast, must exist.
		_tryAgainButton = window.GetAction<IActionButton>("TryAgain");
		if (_tryAgainButton != null)
		{
            _tryAgainButton.Text = Localize.Text("dialog_levelLost_buttonRetry");
			_tryAgainButton.Listener = OnTryAgain;
		}

		GameObject starsBar = _window.GetAttachment("StarsBar");
		starsBar.SetActive(false);
	}

	/// <summary>
	/// Valid only after OnAttachToWindow has stored the window.
	/// </summary>
	public void CloseWindow()
	{
		_window.Close();
	}

	public void OnCloseWindow()
	{
		
	}

	public void OnAnimationEvent(string eventText)
	{
		
	}

	protected void OnTryAgain()
	{
		if (tryAgain != null) tryAgain();
	}

	public void OnWindowVisibilityChanged(bool visible)
	{

	}
}
