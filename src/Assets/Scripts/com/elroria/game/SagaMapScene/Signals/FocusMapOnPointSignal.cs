/*
 * Signal carrying a Transform; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;
using UnityEngine;

public class FocusMapOnPointSignal : Signal<Transform> { }
