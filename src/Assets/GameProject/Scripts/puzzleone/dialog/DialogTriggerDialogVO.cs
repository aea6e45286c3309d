/*
 * One parsed dialog trigger: trigger type, optional matching parameters, selection weight, and the
 * dialog description and properties used to open it.
 */
using Com.ElroRia.CasualUI;

public class DialogTriggerDialogVO
{
	public string Id { get; set; }
	public string TriggerType { get; set; }
	public IDialogTriggerParamsVO TriggerParams { get; set; }
	public int Probability { get; set; }
	public string DialogName { get; set; }
	public string DialogDescription { get; set; }
	public IUIPropertiesVO DialogProperties { get; set; }
}
