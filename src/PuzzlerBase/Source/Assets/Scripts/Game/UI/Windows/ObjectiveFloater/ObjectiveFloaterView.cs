/*
 * Shows a floater whose title and message may be set before a window exists. The setters cache the
 * text, and OnAttachToWindow writes it out. Attaching also fetches the Character and Background
 * images from the window and shows them. Styles come from a serialized list looked up by name.
 */
using System;
using System.Collections.Generic;
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class ObjectiveFloaterView : View, IWindowListener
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

	[SerializeField]
	private List<FloterStyle> styles;
	public TextMeshProUGUI Message;

	private IWindow _window;

	private Image Character;
	private Image Background;

	private string _title = string.Empty;

	private string _message = string.Empty;

	public void SetTitle(string title)
	{
		_title = title;
		if (_window != null)
		{
			_window.Title = _title;
		}
	}

	public void SetMessage(string message)
	{
		_message = message;
		if (Message != null)
		{
			Message.text = message;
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

		Character = _window.GetAttachmentComponent<Image>("Character");
		Background = _window.GetAttachmentComponent<Image>("Background");
		
		Background.gameObject.SetActive(true);
		Character.gameObject.SetActive(true);
	}

	/// <summary>
	/// Linear search for an exact name match; an unknown name returns a default style with null
	/// sprites and a null material.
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
	/// Needs OnAttachToWindow to have run first, since Character and Background are only set there.
	/// </summary>
	public void SetStyle(string style)
	{
		FloterStyle styleData = GetStyle(style);
		Character.sprite = styleData.CreatureSprite;
		Background.sprite = styleData.BackgroundSprite;
		Message.fontMaterial = styleData.FontColor;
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
