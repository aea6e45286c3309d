/*
 * Content for the out-of-moves floater window. Each text setter stores its value and writes it to
 * the matching text field when that field is assigned. OnAttachToWindow writes all stored values
 * again, so texts set before attachment still appear. Attaching also fetches the Character,
 * Background and hard-currency panel from the window and shows them. SetStyle then swaps sprites
 * and font material from a named entry in the serialized styles list. Clicks are turned into two
 * signals for the mediator.
 */
using System;
using System.Collections.Generic;
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using strange.extensions.signal.impl;

class OutOfMovesFloaterView : View, IWindowListener
{
	[Serializable]
	public struct FloterStyle
	{
		[SerializeField]
		public string StyleName;
		[SerializeField]
		public Sprite CreatureSprite;
		[SerializeField]
		public Sprite BackgroundSprite;
		[SerializeField]
		public Material FontColor;
	}

	/// <summary>
	/// GetStyle matches entries by StyleName, so each goal style the mediator asks for needs an
	/// entry here.
	/// </summary>
	[SerializeField]
	private List<FloterStyle> styles;
	public TextMeshProUGUI Header;
	public TextMeshProUGUI Message;
	public TextMeshProUGUI ButtonText;
	public TextMeshProUGUI MoveText;
	public TextMeshProUGUI CoinText;

	private IWindow _window;

	private Image Character;
	private Image Background;
	private HardCurrencyPanelView AvailableCoins;

	/// <summary>
	/// Only used to set the window title, both in SetTitle and on attach.
	/// </summary>
	private string _title = string.Empty;

	private string _message = string.Empty;

	private string _header = string.Empty;

	private string _buttonText = string.Empty;

	private string _movesText = string.Empty;

	private string _coinsText = string.Empty;

	private readonly Signal _onButtonClickedSignal = new Signal();
	private readonly Signal _onCloseClickedSignal = new Signal();
	
	public Signal OnButtonClickedSignal
	{
		get { return _onButtonClickedSignal; }
	}
	public Signal OnCloseClickedSignal
	{
		get { return _onCloseClickedSignal; }
	}
	public void SetTitle(string title)
	{
		_title = title;
		if (_window != null)
		{
			_window.Title = _title;
		}
	}
	public void OnButtonClicked()
	{
		_onButtonClickedSignal.Dispatch();
	}
	/// <summary>
	/// Listeners run before Close is called, and the window must already be attached.
	/// </summary>
	public void OnCloseClicked()
	{
		_onCloseClickedSignal.Dispatch();
		_window.Close();
	}

	public void SetMessage(string message)
	{
		_message = message;
		if (Message != null)
		{
			Message.text = message;
		}
	}
	
	public void SetHeader(string header)
	{
		_header = header;
		if (Header != null)
		{
			Header.text = header;
		}
	}
	
	public void SetCoinText(string coins)
	{
		_coinsText = coins;
		if (CoinText != null)
		{
			CoinText.text = coins;
		}
	}

	public void SetMovesText(string moves)
	{
		_movesText = moves;
		if (MoveText != null)
		{
			MoveText.text = moves;
		}
	}

	public void SetButtonText(string buttonText)
	{
		_buttonText = buttonText;
		if (ButtonText != null)
		{
			ButtonText.text = buttonText;
		}
	}
	
	public void OnAttachToWindow(IWindow window)
	{
		_window = window;
		_window.Title = _title;
		if (Message != null)
		{
			Message.text = _message;
		}

		if (Header != null)
		{
			Header.text = _header;
		}

		if (ButtonText != null)
		{
			ButtonText.text = _buttonText;
		}
		
		if (MoveText != null)
		{
			MoveText.text = _movesText;
		}
	
		if (CoinText != null)
		{
			CoinText.text = _coinsText;
		}
		Character = _window.GetAttachmentComponent<Image>("Character");
		Background = _window.GetAttachmentComponent<Image>("Background");
		// All three attachments must exist, since each is shown without a null check.
		AvailableCoins = _window.GetAttachmentComponent<HardCurrencyPanelView>("HCPanel");
		Background.gameObject.SetActive(true);
		Character.gameObject.SetActive(true);
		AvailableCoins.gameObject.SetActive(true);
	}

	/// <summary>
	/// Exact-name linear search; an unknown name returns a default style, which leaves sprites and
	/// font material null after SetStyle.
	/// </summary>
	private FloterStyle GetStyle(string style)
	{
		for (int i = 0; i < styles.Count; i++)
		{
			if(styles[i].StyleName.Equals(style))
				return styles[i];
		}

		return new FloterStyle();
	}

	/// <summary>
	/// Needs OnAttachToWindow to have run first, since Character and Background are only assigned
	/// there; Message must also be set.
	/// </summary>
	public void SetStyle(string style)
	{
		FloterStyle styleData = GetStyle(style);
		Character.sprite = styleData.CreatureSprite;
		Background.sprite = styleData.BackgroundSprite;
		Message.fontMaterial = styleData.FontColor;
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

	public void OnWindowVisibilityChanged(bool visible)
	{

	}
}
