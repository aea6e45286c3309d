/*
 * View with a button, whose single click handler the mediator sets, and a text showing the
 * currency amount.
 */
using strange.extensions.mediation.impl;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class HardCurrencyPanelView : View
{
    [SerializeField]
    private Button _button;

    [SerializeField]
    private TextMeshProUGUI _text;

	protected override void OnDestroy ()
	{
		if (_button != null)
			_button.onClick.RemoveAllListeners ();
		base.OnDestroy ();
	}

	public void SetText(string text)
    {
        // A text that is inactive in the hierarchy is left unchanged, so that value is lost unless
        // it is set again later.
        if (_text != null && _text.gameObject.activeInHierarchy)
            _text.text = text;
    }

    public UnityAction OnClick
    {
        set
        {
            if (_button != null)
            {
                // Clears earlier listeners so that only the given action runs on click.
                _button.onClick.RemoveAllListeners();
                _button.onClick.AddListener(value);
            }
        }
    }
}
