/*
 * Relays the level start dialog's play button to its mediator and exposes setters for the level
 * and objective texts. OnAttachToWindow stores the window, localizes and hooks the Play action if
 * present, and turns on the StarsBar attachment. CloseWindow depends on that stored window.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using strange.extensions.mediation.impl;
using Com.ElroRia.CasualUI;

[ExecuteInEditMode]
public class StartDialogView : View, IWindowListener
{
    public event UnityAction play;

    public Image CharacterImage;

    public Image ObjectiveImage;

    public GameObject LevelObjectives;

    public TextMeshProUGUI LevelText;

    public TextMeshProUGUI ObjectiveText;

    private IActionButton _playButton;
    private IWindow _window;

    public void SetLevelText(string text)
    {
        LevelText.text = text;
    }

    public void SetObjectiveText(string text)
    {
        ObjectiveText.text = text;
    }
    
    public void OnAttachToWindow(IWindow window)
    {
        _window = window;
        _playButton = window.GetAction<IActionButton>("Play");
        if (_playButton != null)
        {
            _playButton.Text = Localize.Text("dialog_levelStart_buttonPlay");
            _playButton.Listener = OnPlay;
        }

        _window.GetAttachment("StarsBar").SetActive(true);

    }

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
    
    /// <summary>
    /// Raises play only when a handler is subscribed, so a press before registration does nothing.
    /// </summary>
    protected void OnPlay()
    {
        if (play != null)
            play();
    }

    public void OnWindowVisibilityChanged(bool visible)
    {
    }
}
