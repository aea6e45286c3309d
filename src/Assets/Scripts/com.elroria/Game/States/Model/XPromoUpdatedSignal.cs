using strange.extensions.signal.impl;

public class XPromoUpdatedSignal : Signal<bool> { }
