/*
 * Signal carrying a level node; SagaMapContext maps it to SelectLevelCommand.
 */
using strange.extensions.signal.impl;

public class SelectLevelSignal : Signal<BalancingLevelNodeVo> { }
