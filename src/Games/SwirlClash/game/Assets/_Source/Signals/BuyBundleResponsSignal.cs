/*
 * Signal that passes one string payload to its listeners.
 */
using strange.extensions.signal.impl;
using UnityEngine;

internal class BuyBundleResponseSignal : Signal<string>
{

}
