/*
 * Signal carrying an OpenOfferDialogVo; it has no members of its own.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

public class OpenOfferDialogSignal : Signal<OpenOfferDialogVo>
{

}
