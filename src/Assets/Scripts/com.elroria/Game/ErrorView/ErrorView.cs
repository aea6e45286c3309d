/*
 * Error dialog view. When attached to its window, it looks up the "Continue" action button and
 * hooks its listener. UpdateErrorMessage writes only the texts that are not null. A button press
 * dispatches OnButtonPressed and then closes the window.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
public class ErrorView : View, IWindowListener
{
	public Signal OnButtonPressed = new Signal();
	public InputField MessageInputField;
	public IActionButton Button;
	private IWindow _window;

	public void OnAttachToWindow(IWindow window)
	{
		_window = window;
		Button = window.GetAction<IActionButton>("Continue");
		if (Button != null)
		{
			Button.Listener = ButtonPressed;
		}
	}

	public void UpdateErrorMessage(string message, string title = null, string buttonText = null)
	{
		// A null argument leaves the text already shown unchanged.
		if (_window != null && title != null)
		{
			_window.Title = title;
		}

		if (MessageInputField != null && message != null)
		{
			MessageInputField.text = message;
		}

		if (Button != null && buttonText != null)
		{
			Button.Text = buttonText;
		}
	}

	public void OnAnimationEvent(string eventText)
	{
	}

	public void OnCloseWindow()
	{
	}

	public void OnWindowVisibilityChanged(bool visible)
	{
	}

	public void Close()
	{
		if (_window!=null)
		{
			_window.Close();
		}
	}

	private void ButtonPressed()
	{
		// Listeners are notified before the window is closed.
		OnButtonPressed.Dispatch();
		Close();
	}
}
