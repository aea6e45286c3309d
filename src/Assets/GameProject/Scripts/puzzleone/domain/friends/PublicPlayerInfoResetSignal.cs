/*
 * Parameterless StrangeIoC signal; listeners receive no arguments when it fires.
 */
using strange.extensions.signal.impl;

public class PublicPlayerInfoResetSignal : Signal {}
