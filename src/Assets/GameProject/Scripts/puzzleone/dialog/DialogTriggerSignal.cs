/*
 * StrangeIoC signal carrying a DialogTriggerVO that describes a fired trigger.
 */
using strange.extensions.signal.impl;

public class DialogTriggerSignal : Signal<DialogTriggerVO>
{
	public DialogTriggerSignal()
	{
	}
}
