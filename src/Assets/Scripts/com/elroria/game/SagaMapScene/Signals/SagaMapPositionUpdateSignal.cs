/*
 * Signal carrying a float; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;

public class SagaMapPositionUpdateSignal : Signal<float> {  }
