/*
 * Holds the booster buttons found among its children, keyed by kind, and forwards their clicks as
 * signals. It applies the state the mediator pushes, and lookups for kinds without a button do
 * nothing.
 */
using System.Collections.Generic;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

public class BoostersView : View
{
	private Dictionary<BoosterKindEnum, BoosterView> _boosterViews; 

	public Signal<BoosterKindEnum, bool> BoosterClickedSignal = new Signal<BoosterKindEnum, bool>();
	public Signal<BoosterKindEnum> BoosterAddClickedSignal = new Signal<BoosterKindEnum>();

	/// <summary>
	/// Built lazily on first read from the child BoosterView components. Init assigns through the
	/// setter, so the getter does not recurse. A later child with the same kind replaces an earlier
	/// one.
	/// </summary>
	public Dictionary<BoosterKindEnum, BoosterView> BoosterViews 
	{ 
		get {
			if (_boosterViews == null)
			{
				Init();
			}
				return _boosterViews; 
		} 
		set {
			_boosterViews = value;
		}
	}

	public void OnBoosterClicked(BoosterView boosterView)
	{
		BoosterClickedSignal.Dispatch(boosterView.BoosterKind, boosterView.Toggle.isOn);
	}
	
	public void OnBoosterAddClicked(BoosterView boosterView)
	{
		BoosterAddClickedSignal.Dispatch(boosterView.BoosterKind);
	}

	private void Init()
	{
		BoosterViews = new Dictionary<BoosterKindEnum, BoosterView>();

		foreach (var boosterView in GetComponentsInChildren<BoosterView>())
		{
			BoosterViews[boosterView.BoosterKind] = boosterView;
		}
	}

	/// <summary>
	/// Each nullable argument is applied only when given. Disabling hides the highlight and the add
	/// button and locks the toggle. isOn is skipped when the same call disables, so enable false
	/// with isOn true leaves the toggle unchanged.
	/// </summary>
	public void SetBoosterState(BoosterKindEnum boosterKind, bool? isOn, string text, bool? enable = null)
	{
		BoosterView boosterView = null;
		BoosterViews.TryGetValue(boosterKind, out boosterView);

		if (boosterView != null)
		{
			if (enable != null)
			{
				if (boosterView.Highlight != null && !(bool)enable)
				{
					boosterView.Highlight.gameObject.SetActive(false);
				}
				boosterView.AddButton.gameObject.SetActive((bool)enable);
				boosterView.Toggle.interactable = (bool)enable;
			}
			
			if (text != null)
			{
				SetAddButtonText(boosterView, text);
			}

			if (isOn != null)
			{
				if (enable == null || (bool)enable)
				{
					SetToggle(boosterView, (bool)isOn);
				}
			}
		}
	}

	public void SetAddButtonText(BoosterView boosterView, string text)
	{
		boosterView.AddButtonText.text = text;
	}

	public void SetToggle(BoosterView boosterView, bool isOn)
	{
		boosterView.SetToggle(isOn);
	}

	public void SetToggle(BoosterKindEnum boosterKind, bool isOn)
	{
		BoosterView boosterView = null;
		BoosterViews.TryGetValue(boosterKind, out boosterView);

		if (boosterView != null)
		{
			boosterView.SetToggle(isOn);
		}
	}
}
