/*
 * Parameterless signal; listeners learn only that it was dispatched.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class LoadLocalGameStateSignal : Signal
{

}
