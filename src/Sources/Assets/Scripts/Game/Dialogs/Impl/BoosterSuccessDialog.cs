/*
 * Hooks one close action to both the close and the confirm button, so either one dismisses the
 * dialog. Unassigned buttons are skipped.
 */
using UnityEngine;

using Com.ElroRia.CasualUI;
using UnityEngine.UI;
using UnityEngine.Events;

class BoosterSuccessDialogView {

	[SerializeField]
	Button buttonClose;

	[SerializeField]
	Button buttonConfirm;

	public void SetOnCloseDialog(UnityAction action){
		if (buttonClose != null) {
			buttonClose.onClick.AddListener (action);
		} 

		if (buttonConfirm) {
			buttonConfirm.onClick.AddListener(action);
		}
	}
}
