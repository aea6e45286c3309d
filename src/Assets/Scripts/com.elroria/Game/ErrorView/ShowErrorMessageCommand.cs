using System.Collections;
using UnityEngine;
using Com.ElroRia.CasualUI;
using strange.extensions.command.impl;

public class ShowErrorMessageCommand : Command
{
	[Inject]
	public ErrorMessageVO ErrorMessage { get; set; }

	public override void Execute()
	{
		// Retain keeps the command alive while the coroutine runs, and Release at the end finishes
		// it.
		Retain();
		CoroutineHelper.Start(ShowDialog(ErrorMessage));
	}

	private IEnumerator ShowDialog(ErrorMessageVO errorMessage)
	{
		var dialog = new OpenDialogVO("ErrorDialog");
		var errorDialog = CasualUIManager.Instance.CreateWindowFromDescriptor(dialog, true);
		// The mediator lookup runs one frame after the dialog is created, not in the same frame.
		yield return 0;
		var errorViewMediator = errorDialog.GetComponentInChildren<ErrorViewMediator>();
		errorViewMediator.ShowErrorMessage(errorMessage);
		Release();
	}
}
