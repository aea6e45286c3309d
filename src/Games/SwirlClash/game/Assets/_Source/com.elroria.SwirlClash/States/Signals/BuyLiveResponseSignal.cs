/*
 * Signal delivering a BuyLivesResponseVo to its listeners when dispatched.
 */
using strange.extensions.signal.impl;

namespace Assets.Scripts.com.elroria.Game.States.Signals
{
    public class BuyLivesResponseSignal : Signal<BuyLivesResponseVo>
    {

    }
}
