/*
 * Signal carrying a bool; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class LockMapSignal : Signal<bool> { }
