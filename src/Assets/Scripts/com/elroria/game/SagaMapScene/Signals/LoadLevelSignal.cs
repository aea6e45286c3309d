/*
 * Signal with a string and an int payload, the types LoadLevelCommand injects.
 */
using strange.extensions.signal.impl;

public class LoadLevelSignal : Signal<string, int> { }
