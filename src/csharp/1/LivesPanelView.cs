/*
 * View for the lives HUD. It switches between the timer panel with a count and an endless icon,
 * sets the time text, and turns OnPanelClick calls into PanelClickedSignal dispatches.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LivesPanelView : View
{
    [SerializeField]
    private Button _button;

    [SerializeField]
    private GameObject _timerPanel;

    [SerializeField]
    private GameObject _endlessIcon;

    [SerializeField]
    private TextMeshProUGUI _amountTxt;

    [SerializeField]
    private TextMeshProUGUI _timeTxt;

    private readonly Signal _panelClickedSignal = new Signal();

    protected override void OnDestroy()
    {
        if (_button != null)
            _button.onClick.RemoveAllListeners();

        base.OnDestroy();
    }

    public void SetAmount(string text)
    {
        // Showing a count always leaves endless mode.
        _timerPanel.SetActive(true);
        _endlessIcon.SetActive(false);
        _amountTxt.text = text;
    }

    public void SetToEndless()
    {
        _timerPanel.SetActive(false);
        _endlessIcon.SetActive(true);
        // Clears the count while endless mode is shown.
        _amountTxt.text = string.Empty;
    }

    public void SetTime(string text)
    {
        // Only the time label changes here; which panel is visible is set by SetAmount or
        // SetToEndless.
        _timeTxt.text = text;
    }

    public UnityAction OnClick
    {
        set
        {
            if (_button != null)
            {
                // Replaces every existing button listener with the given action; without a button,
                // it does nothing.
                _button.onClick.RemoveAllListeners();
                _button.onClick.AddListener(value);
            }
        }
    }

    public Signal PanelClickedSignal
    {
        get
        {
            return _panelClickedSignal;
        }
    }

    public void OnPanelClick()
    {
        _panelClickedSignal.Dispatch();
    }
}
