/*
 * Trigger parameter object with an Equals overload that takes another parameter object; it is a
 * new overload and does not replace object.Equals(object).
 */
namespace Com.Cytavik.Puzzler.Runtime
{
	public interface IDialogTriggerParamsVO
	{
		bool Equals(IDialogTriggerParamsVO param);
	}
}
