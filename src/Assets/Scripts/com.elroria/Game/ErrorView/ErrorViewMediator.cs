/*
 * Passes each key through Localize.Text before handing the results to the view. The VO overload
 * first replaces each missing field with its default key.
 */
using Com.ElroRia.CasualUI;
using strange.extensions.mediation.impl;
using UnityEngine;

public class ErrorViewMediator : Mediator
{
	public const string DefaultErrorTitle = "dialog_errorGeneral_title";
	public const string DefaultErrorButtonText = "dialog_errorGeneral_button";
	public const string DefaultErrorMessage = "dialog_errorGeneral_desc";

	[Inject]
	public ErrorView View { get; set; }

	public void ShowErrorMessage(string message, string title = DefaultErrorTitle, string buttonText = DefaultErrorButtonText)
	{
		View.UpdateErrorMessage(Localize.Text(message), Localize.Text(title), Localize.Text(buttonText));
	}

	public void ShowErrorMessage(ErrorMessageVO errorMessageVo) {
		var title = Localize.Text(errorMessageVo.Title ?? DefaultErrorTitle);
		var buttonText = Localize.Text(errorMessageVo.ButtonText ?? DefaultErrorButtonText);
		// For example, a VO with only a message set gets the general error title and button text.
		var message = Localize.Text(errorMessageVo.Message ?? DefaultErrorMessage);
		View.UpdateErrorMessage(message, title, buttonText);
	}
}
