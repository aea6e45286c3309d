/*
 * Text-only popup content that keeps its title and message in fields, so values set before the
 * window attaches are applied once OnAttachToWindow runs.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

using Com.ElroRia.CasualUI;
using TMPro;

public class FloaterView : View, IWindowListener
{
	public TextMeshProUGUI Message;

	private IWindow _window;

	private string _title = string.Empty;
	private string _message = string.Empty;

	/// <summary>
	/// The title goes to the window right away only if one is attached; otherwise it waits in
	/// _title.
	/// </summary>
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
		if(Message != null)
		{
			Message.text = message;
		}
	}

	/// <summary>
	/// Pushes the stored title and message, covering any calls made before attachment.
	/// </summary>
	public void OnAttachToWindow(IWindow window)
	{
		_window = window;

		_window.Title = _title;

		if(Message != null)
		{
			Message.text = _message;
		}		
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
