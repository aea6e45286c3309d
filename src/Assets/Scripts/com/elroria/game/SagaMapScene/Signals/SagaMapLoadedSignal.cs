/*
 * Signal without payload; SagaMapContext binds it as a singleton.
 */
using strange.extensions.signal.impl;

public class SagaMapLoadedSignal : Signal { }
