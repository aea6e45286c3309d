/*
 * Describes a fired trigger: type, parameters, completion callback, and whether connection or
 * Facebook login is checked.
 */
using UnityEngine.Events;

public class DialogTriggerVO
{
	public string TriggerType { get; set; }

	public IDialogTriggerParamsVO TriggerParams { get; set; }

	public UnityEvent callback { get; set; }

	public bool TriggerConnectionNeeded;
	public bool TriggerFacebookNeeded;
}
