/*
 * Signal carrying a Transform; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class BindMapToTargetSignal : Signal<Transform> { }
