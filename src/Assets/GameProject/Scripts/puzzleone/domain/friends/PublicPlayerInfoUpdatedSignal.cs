/*
 * Parameterless StrangeIoC signal; dispatching it notifies bound listeners with no data.
 */
using strange.extensions.signal.impl;

public class PublicPlayerInfoUpdatedSignal : Signal {}
