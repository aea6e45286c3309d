using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


public class XPromoPanelView : View
{
    [SerializeField]
    private Button _button;

	protected override void OnDestroy ()
	{
		if (_button != null)
			_button.onClick.RemoveAllListeners ();
		base.OnDestroy ();
	}

    public UnityAction OnClick
    {
        set
        {
            if (_button != null)
            {
                _button.onClick.RemoveAllListeners();
                _button.onClick.AddListener(value);
            }
        }
    }
}
