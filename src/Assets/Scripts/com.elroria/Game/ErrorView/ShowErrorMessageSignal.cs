/*
 * Signal carrying one ErrorMessageVO, the same type ShowErrorMessageCommand receives by injection.
 */
using strange.extensions.signal.impl;

public class ShowErrorMessageSignal : Signal<ErrorMessageVO>
{
}
