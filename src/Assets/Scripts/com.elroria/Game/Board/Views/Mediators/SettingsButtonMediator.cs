/*
 * The settings button view re-raises a press as a C# event, and its mediator answers each press by
 * asking the UI manager to open the settings dialog.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using System;
using UnityEngine;
namespace Assets.Scripts.com.elroria.Game.Board.Views {
	public class SettingsButtonView : View {
		/// <summary>
		/// The empty delegate means raising OnPressed does not fail when nothing has subscribed.
		/// </summary>
		public event System.Action OnPressed = delegate { };
		public void OnPressedDispatcher() {
			this.OnPressed();
		}
	}
}

public class SettingsButtonMediator : Mediator {
    [Inject]
    public Assets.Scripts.com.elroria.Game.Board.Views.SettingsButtonView view { get; set; }

	[Inject]
	public IPlayerDataModel PlayerDataModel { get; set; }

	public override void OnRegister() {
        view.OnPressed += OnViewPressed;
		
    }

    public override void OnRemove() {
        view.OnPressed -= OnViewPressed;
    }

    private void OnViewPressed() {
		// Opens "SettingsDialog" with default window properties.
		var openDialog = new OpenDialogVO("SettingsDialog", new UIWindowPropertyVO(), true);
		CasualUIManager.Instance.CreateWindowFromDescriptor(openDialog, true); 
    }

}
