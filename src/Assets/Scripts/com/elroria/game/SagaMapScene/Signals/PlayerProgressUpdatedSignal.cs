using strange.extensions.signal.impl;

public class PlayerProgressUpdatedSignal : Signal { }
